/*
 * A drop target whose number a DragGame_Child must match.
 */
using UnityEngine;

public class DragGame_Parent : MonoBehaviour

{
    public int number;
}
