/*
 * Plays a scripted cutscene. The family walks to set points, Pepa speaks, everyone walks into the
 * lift, and the lift closes before the game fades to Scene3Lift. Start places characters and
 * furniture on sorting layers, then launches Process, which sequences everything with waits on
 * walking and talking.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Исчезновение 1 части сюжетной линии
/// </summary>
public class Scene4_End : MonoBehaviour
{
    PlayerController pepaController;
    PlayerController georgeController;
    PlayerController mamaController;
    PlayerController papaController;

    Animator lift;

    private void Awake()
    {
        pepaController = GameObject.Find("Pepa").GetComponent<PlayerController>();
        georgeController = GameObject.Find("George").GetComponent<PlayerController>();
        mamaController = GameObject.Find("Hippo_mama").GetComponent<PlayerController>();
        papaController = GameObject.Find("Hippo_papa").GetComponent<PlayerController>();
        lift = GameObject.Find("Lift").GetComponent<Animator>();
    }

    // Start is called before the first frame update
    void Start()
    {
        // Для акцентирования внимания на персонажах
        StaticParams.SetLayer("Cat_mama", "back1");
        StaticParams.SetLayer("Hippo_mama", "up1");
        StaticParams.SetLayer("Hippo_papa", "up2");
        StaticParams.SetLayer("Divan", "up3");
        StaticParams.SetLayer("Kreslo", "up3");
        StaticParams.SetLayer("Pepa", "up4");
        StaticParams.SetLayer("George", "up5");
        StaticParams.SetLayer("Stol", "up5");

        StartCoroutine(Process());
    }

    IEnumerator Process()
    {
        // George faces left, and both children start in the sitting idle before the fade-in.
        georgeController.WalkStop(WalkDirection.left);
        pepaController.animPlayer.Play("idle_sit");
        georgeController.animPlayer.Play("idle_sit");

        StartCoroutine(StaticParams.AutoFade());

        yield return new WaitForSeconds(1.2f);

        pepaController.WalkSetWalkAnimType(WalkAnimType.SpecRun);
        georgeController.WalkSetWalkAnimType(WalkAnimType.SpecRun);
        // This object's Animator is enabled only after the fade, so its animation begins together
        // with the walk orders below.
        GetComponent<Animator>().enabled = true;

        mamaController.Walk("WayMama");
        papaController.Walk("WayPapa");
        georgeController.Walk("WayGeorge");
        pepaController.Walk("WayPepa");

        // Waits until WalkCheck is false for all four. GroupWalkCheck is true while any one of
        // them still returns true.
        while (GroupWalkCheck())
            yield return new WaitForEndOfFrame();

        mamaController.WalkStop(WalkDirection.inverse);
        pepaController.WalkStop(WalkDirection.inverse);

        while (pepaController.TalkDelayed("hp-22"))
        {
            yield return new WaitForEndOfFrame();
        }

        lift.Play("Open");
        SFX.Play("Открывается дверь лифта");

        // Starts are staggered by 0.5, 0.5 and 0.3 s, with separate speeds, so the group enters
        // the lift one after another.
        mamaController.Walk("WayMama1", 0.75f);
        yield return new WaitForSeconds(0.5f);

        papaController.Walk("WayPapa1", 0.55f);
        yield return new WaitForSeconds(0.5f);

        pepaController.Walk("WayPepa1", 0.75f);
        yield return new WaitForSeconds(0.3f);
        georgeController.Walk("WayGeorge1", 0.75f);

        // Only Pepa's walk is awaited, so the others may still be moving when the lift is
        // re-layered and closed.
        while (pepaController.WalkCheck())
            yield return new WaitForEndOfFrame();

        // Lift and Wall move to the up5 layer at order 100 before the doors close.
        StaticParams.SetLayer("Lift", "up5");
        StaticParams.SetOrderInLayer("Lift", 100);

        StaticParams.SetLayer("Wall", "up5");
        StaticParams.SetOrderInLayer("Wall", 100);

        lift.Play("Close");

        yield return new WaitForSeconds(0.7f);

        StartCoroutine(StaticParams.AutoFade("Scene3Lift", true));

        yield break;
    }

    bool GroupWalkCheck()
    {
        return mamaController.WalkCheck() || papaController.WalkCheck() || pepaController.WalkCheck() || georgeController.WalkCheck();
    }
}
