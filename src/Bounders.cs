/*
 * Serializable pair of integer X limits; C_Boat tweens its local X to minX or maxX.
 */
using UnityEngine;

[System.Serializable]
public class Bounders 
{
    public int minX, maxX;
}
