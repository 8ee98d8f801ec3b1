/*
 * Serializable record of one trick's points, name, id and used flag.
 */
using System;

[Serializable]
public class TrickDescription
{
   public float trickPoints;
   public string trickName;
   public int id;
   public bool isTrickUsed;
}
