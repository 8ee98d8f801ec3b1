/*
 * Names the states a food item can be in, with none first.
 */
using System;
using DG.Tweening;
using UnityEngine;
using Spine.Unity;
using Random = UnityEngine.Random;

public enum FoodState
{
    none,
    onPodnos,
    onTablica,
    onHeader,
    onFullBusy,
    onStol,
}
