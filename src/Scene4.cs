/*
 * Runs a two-puzzle book scene on top of DragGame. Process waits for the book animation, shows a
 * puzzle, starts a drag round with StartGame and waits for the inherited game flag to drop. It
 * then repeats this for the second puzzle and fades to Scene4_End. OnEnable wires DragGame events
 * to voice and sound feedback and OnDisable removes them. Update forwards each frame to the hard
 * or easy input handler.
 */
using System.Collections;
using UnityEngine;
public class Scene4 : DragGame
{
    private PlayerController pepaController;
    private PlayerController georgeController;
    private PlayerController mamaController;
    private PlayerController papaController;
    
    private GameObject puzzle1;
    private GameObject puzzle2;

    bool controlIsHard, bookAnimEnded;

    private void Awake()
    {
        pepaController = GameObject.Find("Pepa").GetComponent<PlayerController>();
        georgeController = GameObject.Find("George").GetComponent<PlayerController>();
        puzzle1 = Helpers.Find("Puzzle1");
        puzzle2 = Helpers.Find("Puzzle2");
    }

    private void Start()
    {
        // GetInt returns 0 when the key is missing, so controlIsHard is true both for a stored 0
        // and when nothing is stored.
        controlIsHard = PlayerPrefs.GetInt("controlIsHard") == 0;
        StartCoroutine(Process());
    }

    private void OnEnable()
    {
        OnGameFinished += EGameFinished;
        OnDropCorrect += OnDropCorrectMet;
        OnDropWrong += OnDropWrongMet;
        book_anim.OnAnimEndedEvent += OnAnim;
        OnHelperFirst += DragGame_OnHelperFirst;
        OnHelperSecond += DragGame_OnHelperSecond;
        OnDropWrongNoPar += DragGame_OnDropWrongNoPar;
    }

    private void OnDisable()
    {
        OnGameFinished -= EGameFinished;
        OnDropCorrect -= OnDropCorrectMet;
        OnDropWrong -= OnDropWrongMet;
        book_anim.OnAnimEndedEvent -= OnAnim;
        OnHelperFirst -= DragGame_OnHelperFirst;
        OnHelperSecond -= DragGame_OnHelperSecond;
        OnDropWrongNoPar -= DragGame_OnDropWrongNoPar;
    }

    void DragGame_OnDropWrongNoPar()
    {

    }

    void DragGame_OnHelperSecond()
    {
        Debug.Log("DragGame_OnHelperSecond");
    }

    void DragGame_OnHelperFirst()
    {
        Debug.Log("DragGame_OnHelperFirst");
        SoundEffectsController.StopAnd_Play_By_Name_Once("hp-12");
    }

    private void Update()
    {
        // Pressing Q forces game to true, which keeps Process in its wait loop for the current
        // round.
        if (Input.GetKeyDown(KeyCode.Q))
        {
            game = true;
            Debug.Log("Message");
        }

        if (controlIsHard)
            UpdateHard();
        else
            base.UpdateEasy();
    }

    void EGameFinished()
    {
        Debug.Log("Finished!!");
        StartCoroutine(Say("hp-19"));
    }

    void OnDropCorrectMet(DragGame_Child _DragGame_Child, DragGame_Parent _DragGame_Parent)
    {
        SoundEffectsController.StopAnd_Play_By_Name_Random(new string[] { "hp-13", "hp-14", "hp-15", "hp-21", "hp-41", "hp-42", "hp-43" });
        SFX.Play("Zvyk zaleta");
    }

    void OnDropWrongMet(DragGame_Child _DragGame_Child, DragGame_Parent _DragGame_Parent)
    {
        SoundEffectsController.StopAnd_Play_By_Name_Random(new string[] { "hp-16", "hp-17", "hp-18" });
    }

    /// <summary>
    /// Any animation-end event sets the flag, whatever its argument. Process clears it after each
    /// use, so the next wait needs a fresh event.
    /// </summary>
    void OnAnim(bool _is)
    {
        bookAnimEnded = true;
    }

    IEnumerator Process()
    {
        StartCoroutine(StaticParams.AutoFade());

        yield return new WaitForSeconds(1.2f);

        // The first puzzle appears only after the book reports that its animation has ended.
        while (!bookAnimEnded)
        {
            yield return new WaitForEndOfFrame();
        }

        puzzle1.SetActive(true);
        bookAnimEnded = false;

        while (pepaController.TalkDelayed("hp-10"))
        {
            yield return new WaitForEndOfFrame();
        }

        // Both rounds get the same arguments before StartGame.
        OverrideLevelParams(6, false, string.Empty, pepaController);
        StartGame();

        while (pepaController.TalkDelayed("hp-11"))
        {
            yield return new WaitForEndOfFrame();
        }

        // Polled every frame. The round counts as over once game turns false.
        while (game)
        {
            yield return new WaitForEndOfFrame();
        }

        puzzle1.SetActive(false);

        while (georgeController.TalkDelayed("hp-20"))
        {
            yield return new WaitForEndOfFrame();
        }

        while (georgeController.TalkDelayed("f-1"))
        {
            yield return new WaitForEndOfFrame();
        }

        // A second book animation plays between the puzzles, and its end event gates puzzle2 the
        // same way as before.
        GameObject.Find("Book").GetComponent<Animator>().Play("book_puzzle_2");
        while (!bookAnimEnded)
        {
            yield return new WaitForEndOfFrame();
        }
        puzzle2.SetActive(true);
        bookAnimEnded = false;

        OverrideLevelParams(6, false, string.Empty, pepaController);
        StartGame();

        while (game)
        {
            yield return new WaitForEndOfFrame();
        }

        yield return new WaitForSeconds(1);

        StartCoroutine(StaticParams.AutoFade("Scene4_End", true));

        yield break;
    }

    /// <summary>
    /// Stops every playing sound before Pepa's line starts, then waits until TalkDelayed returns
    /// false.
    /// </summary>
    IEnumerator Say(string _phrase)
    {
        SoundEffectsController.StopAll();

        while (pepaController.TalkDelayed(_phrase))
        {
            yield return new WaitForEndOfFrame();
        }

        yield break;
    }
}
