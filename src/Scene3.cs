/*
 * Living-room scene. It assigns sorting layers, fades in, and sends four characters along named
 * waypoint paths, with four more waypoints queued each for Pepa and George. It then waits in turn
 * for George, Papa and Pepa to finish walking, and seats the children. The camera zooms in during
 * Pepa's line, zooms back out, and the scene fades to Scene4.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Scene3 : MonoBehaviour
{
    private PlayerController pepaController;
    private PlayerController georgeController;
    private PlayerController mamaController;
    private PlayerController papaController;

    void Awake()
    {
        pepaController = GameObject.Find("Pepa").GetComponent<PlayerController>();
        georgeController = GameObject.Find("George").GetComponent<PlayerController>();
        mamaController = GameObject.Find("Hippo_mama").GetComponent<PlayerController>();
        papaController = GameObject.Find("Hippo_papa").GetComponent<PlayerController>();
    }

    // Start is called before the first frame update
    void Start()
    {
        // Layers are set before Process begins, so the first frame of the fade-in is already
        // ordered.
        StaticParams.SetLayer("Cat_mama", "back1");
        StaticParams.SetLayer("Hippo_mama", "up1");
        StaticParams.SetLayer("Hippo_papa", "up2");
        StaticParams.SetLayer("Divan", "up3");
        StaticParams.SetLayer("Kreslo", "up3");
        StaticParams.SetLayer("Pepa", "up4");
        StaticParams.SetLayer("George", "up5");
        StaticParams.SetLayer("Stol", "up5");
        StaticParams.SetOrderInLayer("Stol", 25);
        StartCoroutine(Process());
    }


    IEnumerator Process()
    {
        StartCoroutine(StaticParams.AutoFade());
        yield return new WaitForSeconds(1.2f);
        pepaController.WalkSetWalkAnimType(WalkAnimType.SpecRun);
        georgeController.WalkSetWalkAnimType(WalkAnimType.SpecRun);
        // Walk starts each character's first path; the WalkAddQueue calls below append further
        // waypoints that follow it.
        mamaController.Walk("WayMama");
        papaController.Walk("WayPapa");
        georgeController.Walk("WayGeorge");
        pepaController.Walk("WayPepa");
        pepaController.WalkAddQueue("WayPepa (1)");
        pepaController.WalkAddQueue("WayPepa (2)");
        pepaController.WalkAddQueue("WayPepa (3)");
        pepaController.WalkAddQueue("WayPepa (4)");
        georgeController.WalkAddQueue("WayGeorge (1)");
        georgeController.WalkAddQueue("WayGeorge (2)");
        georgeController.WalkAddQueue("WayGeorge (3)");
        georgeController.WalkAddQueue("WayGeorge (4)");
        // Waits run in turn: George, then Papa. Mama's walk is never waited on.
        while (georgeController.WalkCheck())
        {
            yield return new WaitForEndOfFrame();
        }
        georgeController.WalkStop(WalkDirection.inverse);
        while (papaController.WalkCheck())
        {
            yield return new WaitForEndOfFrame();
        }
        papaController.WalkStop(WalkDirection.inverse);
        // Both children are told to sit as soon as Papa stops, while Pepa may still be walking;
        // the next loop then waits for her.
        georgeController.Sit();
        pepaController.Sit();
        while (pepaController.WalkCheck())
        {
            yield return new WaitForEndOfFrame();
        }
        CameraController.instance.AllowMove(true);

        // Zooms to a point at speed 2 while Pepa's line plays, then returns to the origin at scale
        // 5 and pauses one second before the fade.
        CameraController.instance.SetTarget(1.35f, -1.23f);
        CameraController.instance.SetScale(3.3f);
        CameraController.instance.SetSpeedMove(2f);
        CameraController.instance.SetSpeedScale(2f);
        while (pepaController.TalkDelayed("hp-9"))
        {
            yield return new WaitForEndOfFrame();
        }
        CameraController.instance.SetTarget(0f, 0f);
        CameraController.instance.SetScale(5f);
        CameraController.instance.SetSpeedMove(2f);
        CameraController.instance.SetSpeedScale(2f);
        yield return new WaitForSeconds(1f);
        StartCoroutine(StaticParams.AutoFade("Scene4"));
    }
}
