/*
 * Carried by an animated object (the main-menu book): the clip's last-frame event calls AnimationEnded,
 * which raises the static OnAnimationEnded.
 */
using System;
using UnityEngine;

public class OnAnimatorEvents : MonoBehaviour
{
    public static event Action OnAnimationEnded;

    public void AnimationEnded()
    {
        if (OnAnimationEnded != null)
        {
            OnAnimationEnded();
        }
    }
}
