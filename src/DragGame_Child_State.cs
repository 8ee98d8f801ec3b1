/*
 * Names the states a dragged child object can be in.
 */
using Spine.Unity;
using UnityEngine;

public enum DragGame_Child_State
{
    defaultState,
    dropCorrect,
    drag,
    dropWrong
}
