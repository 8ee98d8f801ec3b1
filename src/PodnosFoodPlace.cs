/*
 * Holds the state of one slot on a tray: its position, sorting order, current food, busy flag and
 * mover coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PodnosFoodPlace
{
    public int orderInLayer;
    public Transform positionOnPodnos;

    public Scene8_Food currentFood;
    public bool isBusy = false;
    public IEnumerator mover;
}
