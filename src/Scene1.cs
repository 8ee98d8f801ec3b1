/*
 * Runs the opening scene. Start caches the four characters, the look-at point and the aircraft
 * animator, starts the Process coroutine and seats every character. Process fades in, plays a
 * delayed sound, then waits for the landing, which Scene1_Plane reports through its static
 * planeOnGround flag. Once that flag is set, it fades out toward "Scene1_End", so the plane's
 * animation must call PlaneOnGround or the scene never advances.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Scene1 : MonoBehaviour
{
    Transform car;
    Animator aircraft;
    Transform LookAtPoint;
    PlayerController pepaController;
    PlayerController georgeController;
    PlayerController mamaController;
    PlayerController papaController;

    

    bool look = false;

    void Start()
    {
        pepaController = GameObject.Find("Pepa").GetComponent<PlayerController>();
        georgeController = GameObject.Find("George").GetComponent<PlayerController>();
        mamaController = GameObject.Find("Hippo_mama").GetComponent<PlayerController>();
        papaController = GameObject.Find("Hippo_papa").GetComponent<PlayerController>();
        LookAtPoint = GameObject.Find("LookAtPoint").transform;
        aircraft = GameObject.Find("aircraft").GetComponent<Animator>();
        
        // A coroutine runs up to its first yield right away, so the fade starts in this call,
        // before the characters below are seated.
        StartCoroutine(Process());

        pepaController.animPlayer.SetBool("sitIdle", true);
        georgeController.animPlayer.SetBool("sitIdle", true);
        mamaController.animPlayer.SetBool("sitIdle", true);
        papaController.animPlayer.SetBool("sitIdle", true);

        // GameObject.Find returns null when no object has this name, so with sound off the scene
        // must contain "blue car" or this line throws.
        if (!StaticParams.isSound)
            GameObject.Find("blue car").GetComponent<AudioSource>().enabled = false;
    }
    
    void Update()
    {
    }

    
    IEnumerator Process()
    {
        StartCoroutine(StaticParams.AutoFade());
        // The three-second wait also means the flag is first read after Scene1_Plane.Start has
        // reset it to false, so a value left over from an earlier run cannot skip the flight.
        yield return new WaitForSeconds(3);
        SoundEffectsController.Play_By_Name_Delayed("hp-1", true);

        // The flag is polled once per frame, so the fade can start up to a frame after the plane
        // lands.
        while (!Scene1_Plane.planeOnGround)
        {
            yield return new WaitForEndOfFrame();
        }
        
        StartCoroutine(StaticParams.AutoFade("Scene1_End"));

    }

    IEnumerator AnimEffect(PlayerController _pc,float _time, string _anim)
    {
        yield return new WaitForSeconds(_time);
        _pc.animPlayer.Play(_anim);
    }
}
