/*
 * Plays a short ending scene with four characters. Start sets their sorting order and loads each
 * entity. Process then walks them, waits for Pepa to arrive and finish a line, sets everyone
 * cheering with fireworks and fades to Scene10.
 */
using Assets._Scripts.Game.Code;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Scene9 : MonoBehaviour {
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

    void Start ()
    {
        InitLayers();

        //Враждующие игроки
        papaController.GetComponent<EntityPlayer>().LoadPlayerEntity(true, true, true, true);
        pepaController.GetComponent<EntityPlayer>().LoadPlayerEntity(true, true, true, true);
        mamaController.GetComponent<EntityPlayer>().LoadPlayerEntity(true, true, true, true);
        georgeController.GetComponent<EntityPlayer>().LoadPlayerEntity(true, true, true, true);

        StartCoroutine(Process());
    }

    private void InitLayers()
    { 
        // Same-layer sprites with a higher order draw in front, so papa and Pepa, at 40, cover
        // mama and George, at 20.
        StaticParams.SetOrderInLayer("Hippo_papa", 40);
        StaticParams.SetOrderInLayer("Hippo_mama", 20);
        StaticParams.SetOrderInLayer("Pepa", 40);
        StaticParams.SetOrderInLayer("George", 20);
    }

    IEnumerator Process()
    {
        yield return new WaitForSeconds(1.2f);

        // Pepa and George switch to the special run animation before walking; the parents keep
        // their current type.
        pepaController.WalkSetWalkAnimType(WalkAnimType.SpecRun);
        georgeController.WalkSetWalkAnimType(WalkAnimType.SpecRun);

        pepaController.Walk("PepaWalkPoint");

        mamaController.Walk(99f);
        georgeController.Walk(99f);
        papaController.Walk(99f);


        // Only Pepa's walk is awaited, and the other three are stopped at the moment she arrives.
        while (pepaController.WalkCheck())
        {
            yield return new WaitForEndOfFrame();
        }

        pepaController.WalkStop(WalkDirection.inverse);
        georgeController.WalkStop(WalkDirection.inverse);

        mamaController.WalkStop(WalkDirection.none);
        papaController.WalkStop(WalkDirection.none);

        // TalkDelayed is polled each frame, and the scene moves on once it returns false.
        while (pepaController.TalkDelayed("hp-65", true))
        {
            yield return new WaitForEndOfFrame();
        }


        //весёлость всех
        StartCoroutine(JoyEffect(papaController));
        StartCoroutine(JoyEffect(pepaController));
        StartCoroutine(JoyEffect(mamaController));
        StartCoroutine(JoyEffect(georgeController));

        //салют
        StaticParams.PushEffectFireworks();

        yield return new WaitForSeconds(2.5f);
        StartCoroutine(StaticParams.AutoFade("Scene10", true));
    }

    IEnumerator JoyEffect(PlayerController _pc)
    {
        // A random start between 0.01 and 0.5 seconds keeps the four from cheering in unison.
        yield return new WaitForSeconds(Random.RandomRange(0.01f, 0.5f));
        _pc.animPlayer.SetBool("joy", true);
    }


    void Update ()
    {
	}

    bool GroupWalkCheck()
    {
        return mamaController.WalkCheck() || papaController.WalkCheck() || pepaController.WalkCheck() || georgeController.WalkCheck();
    }
}
