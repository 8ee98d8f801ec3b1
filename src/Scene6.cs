/*
 * Plays the short scene after the door corridor. Each of the four characters follows its own named
 * way, Pepa and George with a special run, and Process waits until none of them is still walking.
 * Then Pepa speaks, the family cheers with fireworks, and the scene fades to Scene7.
 */
using System.Collections;
using UnityEngine;

public class Scene6 : MonoBehaviour
{
    #region Links
    private PlayerController pepaController;
    private PlayerController georgeController;
    private PlayerController mamaController;
    private PlayerController papaController;
    #endregion
    #region Unity methods

    private void Awake()
    {
        pepaController = GameObject.Find("Pepa").GetComponent<PlayerController>();
        georgeController = GameObject.Find("George").GetComponent<PlayerController>();
        mamaController = GameObject.Find("Hippo_mama").GetComponent<PlayerController>();
        papaController = GameObject.Find("Hippo_papa").GetComponent<PlayerController>();
    }

    private void Start()
    {
        InitLayers();

        StartCoroutine(Process());
    }

    /// <summary>
    /// Puts the four characters on the layers up1, up2, up4 and up5 and gives George order 20.
    /// </summary>
    private void InitLayers()
    {
        StaticParams.SetLayer("Hippo_mama", "up2");
        StaticParams.SetLayer("Hippo_papa", "up1");
        StaticParams.SetLayer("Pepa", "up4");
        StaticParams.SetLayer("George", "up5");
       

        StaticParams.SetOrderInLayer("George", 20);
    }

    private void Update()
    {
      
    }

    #endregion
    #region Process
    private IEnumerator Process()
    {
        //Start export Scene
        StartCoroutine(StaticParams.AutoFade());
        yield return new WaitForSeconds(1.2f);
        //Run to target

        pepaController.WalkSetWalkAnimType(WalkAnimType.SpecRun);
        georgeController.WalkSetWalkAnimType(WalkAnimType.SpecRun);
        papaController.Walk("Way_PApa");
        georgeController.Walk("Way_George");
        mamaController.Walk("Way_Mama");
        pepaController.Walk("Way_Pepa");
        // GroupWalkCheck stays true while any one of the four still walks, so the loop ends when
        // the last one arrives.
        while (GroupWalkCheck())
        {
            yield return new WaitForEndOfFrame();
        }

        //Stop Walk
        pepaController.WalkStop(WalkDirection.inverse);
        georgeController.WalkStop(WalkDirection.inverse);
        //Pepa dialoge
        while (pepaController.TalkDelayed("hp-35", true))
        {
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForSeconds(0.5f);


        StartCoroutine(JoyEffect(papaController));
        StartCoroutine(JoyEffect(pepaController));
        StartCoroutine(JoyEffect(mamaController));
        StartCoroutine(JoyEffect(georgeController));
        StaticParams.PushEffectFireworks();
        yield return new WaitForSeconds(2.5f);

        StartCoroutine(StaticParams.AutoFade("Scene7", true));
    }

    /// <summary>
    /// Each character waits a random 0.01 to 0.5 seconds before its joy animation starts.
    /// </summary>
    private IEnumerator JoyEffect(PlayerController _pc)
    {
        yield return new WaitForSeconds(Random.RandomRange(0.01f,0.5f));
        _pc.animPlayer.SetBool("joy", true);
    }

    #endregion

    public float dist = 15f;
    
    private bool GroupWalkCheck()
    {
        return mamaController.WalkCheck()||papaController.WalkCheck() || pepaController.WalkCheck() || georgeController.WalkCheck();

    }
}
