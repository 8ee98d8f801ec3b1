/*
 * Runs a scripted scene in which George digs sand figures and the player clears sand by dragging.
 * Awake finds the characters and scene objects by name and shuffles the figure indices into
 * randomRaw. Start begins Process, a coroutine that chains dialogue, walks, particle bursts and
 * figure swaps. After each digging round, Process waits until MaskCamera reports the sand cleared.
 * Update handles the drag: while the mouse is held, a splash follows the cursor and a looping
 * sound plays. On release, both stop and RunHelper restarts the hint coroutine, whose handle is
 * kept in ieHelper.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Linq;

public class Scene11 : MonoBehaviour
{
    public GameObject[] masFigures;

    private PlayerController pepaController;
    private PlayerController georgeController;
    private PlayerController mamaController;
    private PlayerController papaController;
    private GameObject goInterface;
    private GameObject goCleaningController;
    private GameObject fig4;
    private ParticleSystem psSplash2;
    private ParticleSystem psSmoke;
    private ParticleSystem psDragSplash;
    private GameObject goHills;

    /// <summary>
    /// A random permutation of 0..masFigures.Length-1. Process reads indices 1, 2 and 3, so
    /// masFigures needs at least four entries.
    /// </summary>
    private int[] randomRaw;

    /// <summary>
    /// Holds the running hint coroutine so RunHelper can stop it before starting a new one; at most
    /// one runs at a time.
    /// </summary>
    private IEnumerator ieHelper;

    void Awake()
    {
        pepaController = GameObject.Find("Pepa").GetComponent<PlayerController>();
        georgeController = GameObject.Find("George").GetComponent<PlayerController>();
        mamaController = GameObject.Find("Hippo_mama").GetComponent<PlayerController>();
        papaController = GameObject.Find("Hippo_papa").GetComponent<PlayerController>();

        goInterface = Helpers.Find("Interface");
        goCleaningController = Helpers.Find("CleaningController");
        psSplash2 = (ParticleSystem)Helpers.Find("Splash2", typeof(ParticleSystem));
        psSmoke = (ParticleSystem)Helpers.Find("psSmoke", typeof(ParticleSystem));
        goHills = Helpers.Find("Hills");
        psDragSplash = Helpers.Find("Splash_Drag").GetComponent<ParticleSystem>();
        fig4 = Helpers.Find("fig4");
        // The drag splash stays silent until the mouse is pressed.
        psDragSplash.enableEmission = false;
        
        System.Random random = new System.Random();
        // Sorts the indices by random keys; for example, a length of 5 could give [3,0,4,1,2].
        randomRaw = Enumerable.Range(0, masFigures.Length).OrderBy(n => random.Next()).ToArray();

    }
    void Start()
    {
        georgeController.GetComponent<EntityPlayer>().LoadPlayerEntity(true, true, false, true);
        StartCoroutine(Process());
    }
    
    void Update()
    {
        if(Input.GetMouseButton(0)) {
            psDragSplash.enableEmission = true;
            psDragSplash.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            SFX.PlayLoop("Делает замок из песка", 1f);
        }
        
        // Restarting the helper on release means hints come 7 seconds after the last stroke, not
        // after the round began.
        if (Input.GetMouseButtonUp(0)){
            psDragSplash.enableEmission = false;
            RunHelper();
            SFX.StopLoop("Делает замок из песка");
        }
    }
    
    IEnumerator Process()
    {
        StartCoroutine(StaticParams.AutoFade());

        yield return new WaitForSeconds(1.2f);

        // Each such loop polls the call once per frame and moves on only when it returns false, so
        // lines and walks play strictly one after another.
        while (pepaController.TalkDelayed("hp-78", true)){ yield return new WaitForEndOfFrame(); }
        while (pepaController.TalkDelayed("hp-79", true)){ yield return new WaitForEndOfFrame(); }
        
        georgeController.Walk("SpadePos");
        while (georgeController.WalkCheck()) { yield return new WaitForEndOfFrame(); }
        
        georgeController.playerAnim.Play("spade_work");
        yield return new WaitForSeconds(1.0f);
        
        /* Particles */
        Particles_Start();
        
        /* Hills */
        StartCoroutine(HillsStart(masFigures[randomRaw[1]],masFigures[randomRaw[2]]));
        
        yield return new WaitForSeconds(3.0f);

        Particles_Stop();

        georgeController.Walk("SpadePosDef");
        while (georgeController.WalkCheck()) { yield return new WaitForEndOfFrame(); }
        georgeController.WalkStop(WalkDirection.inverse);
                
        while (pepaController.TalkDelayed("hp-73", true)){ yield return new WaitForEndOfFrame(); }
        while (pepaController.TalkDelayed("hp-74", true)){ yield return new WaitForEndOfFrame(); }
        while (pepaController.TalkDelayed("hp-80", true)){ yield return new WaitForEndOfFrame(); }

        // The cleaner was already activated inside HillsStart, so the player can clear the sand
        // while hints repeat until isCleared is set.
        RunHelper();
        while (!MaskCamera.Instance.isCleared) { yield return new WaitForEndOfFrame(); }
        
        /* 2 */
        while (pepaController.TalkDelayed_RandomPhrase(new string[] { "hp-82", "hp-83" }, true))
        {
            yield return new WaitForEndOfFrame();
        }

        georgeController.playerAnim.Play("joy");
        yield return new WaitForSeconds(2.0f);

        georgeController.Walk("SpadePos");
        while (georgeController.WalkCheck()) { yield return new WaitForEndOfFrame(); }

        georgeController.playerAnim.Play("spade_work");
        SFX.Play("Делает замок из песка", 1f);
        yield return new WaitForSeconds(1.0f);

        /* Particles */
        Particles_Start();
        
        /* Hills */
        StartCoroutine(HillsStart(masFigures[randomRaw[2]],masFigures[randomRaw[1]]));

        yield return new WaitForSeconds(3.0f);

        Particles_Stop();

        georgeController.Walk("SpadePosDef");
        while (georgeController.WalkCheck()) { yield return new WaitForEndOfFrame(); }
        georgeController.WalkStop(WalkDirection.inverse);

        while (pepaController.TalkDelayed("hp-73", true)){ yield return new WaitForEndOfFrame(); }
        while (pepaController.TalkDelayed("hp-75", true)){ yield return new WaitForEndOfFrame(); }

        RunHelper();
        
        while (!MaskCamera.Instance.isCleared) { yield return new WaitForEndOfFrame(); }

        /* 3 */
        while (pepaController.TalkDelayed_RandomPhrase(new string[] { "hp-82", "hp-83" }, true))
        {
            yield return new WaitForEndOfFrame();
        }

        georgeController.playerAnim.Play("joy");
        yield return new WaitForSeconds(2.0f);

        georgeController.Walk("SpadePos");
        while (georgeController.WalkCheck()) { yield return new WaitForEndOfFrame(); }

        georgeController.playerAnim.Play("spade_work");        
        SFX.Play("Делает замок из песка", 1f);
        yield return new WaitForSeconds(1.0f);

        /* Particles */
        Particles_Start();
        
        /* Hills */
        StartCoroutine(HillsStart(masFigures[randomRaw[3]],masFigures[randomRaw[2]]));

        yield return new WaitForSeconds(3.0f);

        Particles_Stop();

        georgeController.Walk("SpadePosDef");
        while (georgeController.WalkCheck()) { yield return new WaitForEndOfFrame(); }
        georgeController.WalkStop(WalkDirection.inverse);
        
        while (pepaController.TalkDelayed("hp-73", true)){ yield return new WaitForEndOfFrame(); }
        while (pepaController.TalkDelayed("hp-77", true)){ yield return new WaitForEndOfFrame(); }

        RunHelper();

        while (!MaskCamera.Instance.isCleared) { yield return new WaitForEndOfFrame(); }

        /* 4 */
        while (pepaController.TalkDelayed_RandomPhrase(new string[] { "hp-82", "hp-83" }, true))
        {
            yield return new WaitForEndOfFrame();
        }

        georgeController.playerAnim.Play("joy");
        yield return new WaitForSeconds(2.0f);

        while (pepaController.TalkDelayed("hp-73", true)){ yield return new WaitForEndOfFrame(); }
        while (pepaController.TalkDelayed("hp-76", true)){ yield return new WaitForEndOfFrame(); }

        /* 5 */
        georgeController.Walk("SpadePos");
        while (georgeController.WalkCheck()) { yield return new WaitForEndOfFrame(); }

        georgeController.playerAnim.Play("spade_work");
        SFX.Play("Делает замок из песка", 1f);
        yield return new WaitForSeconds(1.0f);

        /* Particles */
        Particles_Start();
        yield return new WaitForSeconds(2.0f);

        // The final round skips the hills and cleaning, replacing the last random figure directly
        // with fig4.
        masFigures[randomRaw[3]].SetActive(false);
        fig4.SetActive(true);
        
        Particles_Stop();

        georgeController.Walk("SpadePosDef");
        while (georgeController.WalkCheck()) { yield return new WaitForEndOfFrame(); }
        georgeController.WalkStop(WalkDirection.inverse);
        
        while (pepaController.TalkDelayed_RandomPhrase(new string[] { "hp-82", "hp-83" }, true))
        {
            yield return new WaitForEndOfFrame();
        }

        while (pepaController.TalkDelayed("hp-84", true)){ yield return new WaitForEndOfFrame(); }
        while (pepaController.TalkDelayed("cccc")){ yield return new WaitForEndOfFrame(); }

        georgeController.playerAnim.Play("joy");
        georgeController.animPlayer.SetBool("joy", true);
        
        yield return new WaitForSeconds(3.0f);

        // Ends the scene by handing both scene names to StaticParams.Photo.
        StartCoroutine(StaticParams.Photo("Scene11", "Scene11ValleyBall"));
    }

    /// <summary>
    /// Activates the interface and cleaning controller before calling Init, so Init runs on an
    /// active object.
    /// </summary>
    private void SetCleaner()
    {
        goInterface.SetActive(true);
        goCleaningController.SetActive(true);
        goCleaningController.GetComponent<Cleaning>().Init();
    }
    
    /// <summary>
    /// Shows the hills for 2 seconds, then enables cleaning and swaps the figures underneath before
    /// hiding the hills.
    /// </summary>
    private IEnumerator HillsStart(GameObject _figEnable, GameObject _figDisable)
    {
        goHills.SetActive(true);
        yield return new WaitForSeconds(2.0f);

        SetCleaner();
        
        _figDisable.SetActive(false);
        _figEnable.SetActive(true);
        goHills.SetActive(false);
    }
    
    /// <summary>
    /// The objects are reactivated here because they may have been inactive in the scene;
    /// Particles_Stop leaves them active.
    /// </summary>
    private void Particles_Start(){
        psSplash2.gameObject.SetActive(true);
        psSmoke.gameObject.SetActive(true);
        
        psSplash2.Play();
        psSmoke.Play();
    }
    
    private void Particles_Stop(){
        psSplash2.Stop();
        psSmoke.Stop();
    }
    
    /// <summary>
    /// Virtual so a subclass can replace the hint behaviour; calling it again resets the 7-second
    /// timer.
    /// </summary>
    public virtual void RunHelper()
    {
        if(ieHelper != null) {StopCoroutine(ieHelper);}
        ieHelper = Helper();
        StartCoroutine (ieHelper);
    }
    
    public virtual IEnumerator Helper()
    {
        if(MaskCamera.Instance){
            while (! MaskCamera.Instance.isCleared)
            {
                yield return new WaitForSeconds(7.0f);
                StartCoroutine(StaticParams.Say(pepaController, "hp-80", true));
                yield return new WaitForSeconds(7.0f);
                StartCoroutine(StaticParams.Say(pepaController, "hp-81", true));
            }
        }
    }
}
