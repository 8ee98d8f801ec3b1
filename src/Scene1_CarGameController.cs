/*
 * Runs the car ride. Awake caches the four characters' controllers so that Start can seat them,
 * fade in and schedule "photo" animations: Pepa at 5 and 18 seconds, George at 10 and 25 seconds.
 * If sound is off, Start also disables every AudioSource it finds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Scene1_CarGameController : MonoBehaviour
{
    PlayerController pepaController;
    PlayerController georgeController;
    PlayerController mamaController;
    PlayerController papaController;

    void Awake()
    {
        pepaController = GameObject.Find("Pepa").GetComponent<PlayerController>();
        georgeController = GameObject.Find("George").GetComponent<PlayerController>();
        mamaController = GameObject.Find("Hippo_mama").GetComponent<PlayerController>();
        papaController = GameObject.Find("Hippo_papa").GetComponent<PlayerController>();
    }

    void Start()
    {
        StartCoroutine(StaticParams.AutoFade());

        pepaController.animPlayer.SetBool("sitIdle", true);
        georgeController.animPlayer.SetBool("sitIdle", true);
        mamaController.animPlayer.SetBool("sitIdle", true);
        papaController.animPlayer.SetBool("sitIdle", true);

        // Each AnimEffect runs independently and its delay counts from Start, not from the
        // previous photo. George's second photo fires 25 seconds after Start, not 7 seconds after
        // Pepa's.
        StartCoroutine(AnimEffect(pepaController, 5, "photo"));
        StartCoroutine(AnimEffect(georgeController, 10, "photo"));
        StartCoroutine(AnimEffect(pepaController, 18, "photo"));
        StartCoroutine(AnimEffect(georgeController, 25, "photo"));
        if (!StaticParams.isSound)
        {
            // FindObjectsOfType returns only components on active objects that exist at this
            // moment, so audio sources that are created or activated later stay enabled.
            AudioSource[] audios = FindObjectsOfType<AudioSource>();
            foreach (var sound in audios)
                sound.enabled = false;
        }
    }

    void InitLayers()
    {
        StaticParams.SetOrderInLayer("Hippo_papa", 0);
        StaticParams.SetOrderInLayer("Hippo_mama", 0);
        StaticParams.SetOrderInLayer("Pepa", 0);
        StaticParams.SetOrderInLayer("George", 0);
    }

    /// <summary>
    /// Animator.Play jumps straight to the named state and skips transitions. The "sitIdle" bool
    /// stays true, so the controller's own transitions decide what follows the photo.
    /// </summary>
    IEnumerator AnimEffect(PlayerController _pc,float _time, string _anim)
    {
        yield return new WaitForSeconds(_time);
        _pc.animPlayer.Play(_anim);
    }
}
