/*
 * Explicit values fix each door type's number, with 7 named reserved.
 */
using DG.Tweening;
using UnityEngine;

public enum DoorType
{
    nosorog = 0,
    giraffe = 1,
    lenivec = 2,
    bizon = 3,
    bober = 4,
    coon = 5,
    cat = 6,
    reserved = 7,
    hippo = 8
}
