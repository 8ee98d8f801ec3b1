/*
 * Enumerates entity gender types and body parts, with the parts numbered from zero.
 */
using Spine.Unity;
using UnityEngine;

public enum EntityGenderType
{
    unisex,
    male,
    female
}

public enum EntityPart
{
    Head =0,
    Body,
    Leg,
    Hand
}
