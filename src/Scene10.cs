/*
 * Runs a springboard diving contest in which the four family characters jump one after another and
 * the player swipes during each flight to score tricks. Process drives the whole scene: it starts
 * JumpGame for each character in turn and waits on the shared bIsInFlyNow flag, then ranks
 * everyone on pedestals and starts the photo transition. JumpGame takes one character through run,
 * rise, physics-driven fall and return, and switches currentGameType so LateUpdate knows how to
 * follow. While bIsSwipeEnabled is set, Update reads the drag through DirectionAngleInput, which
 * calls DoTrick. DoTrick awards points only when the swipe matches the randomly chosen target
 * direction shown by the task animator.
 */
using DG.Tweening;
using OBTAVEL.Localization;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class Scene10 : MonoBehaviour
{
    /// <summary>
    /// Read by index: entries 0 to 4 back Right, Left, Up, Down and Hit, so the list needs at least
    /// five entries. Awake overwrites each trickPoints value.
    /// </summary>
    public List<TrickDescription> list_Tricks = new List<TrickDescription>();
    /// <summary>
    /// DropSplash reads indices 0 to 4: index 0 for a jump without a matched swipe, and 1 to 4
    /// chosen by character type.
    /// </summary>
    public List<GameObject> list_Splashes = new List<GameObject>();

    private PlayerController pepaController;
    private PlayerController georgeController;
    private PlayerController mamaController;
    private PlayerController papaController;
    /// <summary>
    /// Set when the rise begins and cleared once the character drops below trPointDive. Update only
    /// reads input and tracks tricks while this is true.
    /// </summary>
    private bool bIsSwipeEnabled;
    /// <summary>
    /// True from the start of JumpGame until the after-fall phrase ends. Process polls it so the
    /// next character only jumps after the previous one has finished.
    /// </summary>
    private bool bIsInFlyNow;
    private Transform tJoyBase;
    private Transform tJoyPoint;
    private Transform tTrampPointToJump;
    private Transform tTrampPointToAnimTramp;
    private Transform trSplashPoint;
    private Transform trPointDive;
    private Vector2 vJoyStartPos;
    private TextMesh TextPoints;
    /// <summary>
    /// The character LateUpdate follows and DoTrick credits with points. JumpGame replaces it at
    /// the start of each jump.
    /// </summary>
    private PlayerController currentCharacter;
    private Animator animTramplin;
    private bool controlIsHard;
    private bool isTutorialNeed;
    private Transform trTutorialPoint;
    private Button ButtonPauseTutorial;
    public Sprite spritePlayButton;
    public GameObject sourceSeaTop;
    private GameObject goSourceText;
    private Animator animTaskRaw;
    /// <summary>
    /// The direction the player is asked to swipe. It is compared against the direction passed to
    /// DoTrick.
    /// </summary>
    private SwipeDirection targetSwipeDirection;
    /// <summary>
    /// Set by SwipeRawDone when a trick matches the target. Update then picks a new target once
    /// that trick's animation ends.
    /// </summary>
    private bool isCorrectSwipe;

    private void Awake()
    {
        pepaController = GameObject.Find("Pepa").GetComponent<PlayerController>();
        georgeController = GameObject.Find("George").GetComponent<PlayerController>();
        mamaController = GameObject.Find("Hippo_mama").GetComponent<PlayerController>();
        papaController = GameObject.Find("Hippo_papa").GetComponent<PlayerController>();

        // The on-screen running score of the current jump. RefreshTextPoints and PushText both use
        // it.
        TextPoints = (TextMesh)Helpers.Find("TextPoints", typeof(TextMesh));

        tJoyBase = GameObject.Find("JoyBase_").transform;
        tJoyPoint = GameObject.Find("JoyPoint_").transform;
        tTrampPointToJump = GameObject.Find("TrampPointToJump").transform;
        tTrampPointToAnimTramp = GameObject.Find("TrampPointToAnimTramp").transform;
        trSplashPoint = GameObject.Find("SplashPoint").transform;
        trPointDive = GameObject.Find("PointDive").transform;
        trTutorialPoint = GameObject.Find("TutorialPoint").transform;
        // A prefab loaded from Resources rather than a scene object. PushText clones it for each
        // scoring trick.
        goSourceText = Resources.Load<GameObject>("Scene10/TextPoints");
        animTramplin = GameObject.Find("Doska").GetComponent<Animator>();
        animTaskRaw = GameObject.Find("TaskRaw").GetComponent<Animator>();

        ButtonPauseTutorial = (Button)Helpers.Find("ButtonPauseTutorial", typeof(Button));


        // Each trick gets an integer from 10 to 19, since the upper bound of the int overload is
        // exclusive. The value is drawn once per scene load, so a trick is worth the same for all
        // four characters.
        foreach (var item in list_Tricks)
        {
            item.trickPoints = UnityEngine.Random.Range(10, 20);
        }
    }

    private void Start ()
    {
        foreach (var item in Helpers.FindAll("Water 2D Material"))
        {
            // The lower water renderer gets order 1 and every other water renderer 100. With the
            // characters at 20 to 80 (see InitLayers), the lower water draws behind them and the
            // rest draws in front.
            if (item.name == "Water 2D Material (Lower)")
                item.GetComponent<Renderer>().sortingOrder = 1;
            else
                item.GetComponent<Renderer>().sortingOrder = 100;
        }

        // The flag is true when the stored value is 0, which includes a missing key because GetInt
        // returns 0 by default. DoRandomHelperTrick reads the preference directly instead of this
        // field.
        controlIsHard = PlayerPrefs.GetInt("controlIsHard") == 0;

        StartCoroutine(Process());
        InitLayers();
        // The tutorial button resumes the paused run. Clearing isTutorialNeed releases the
        // WaitWhile in JumpGame, and the walk is restarted because Tutorial stopped it.
        ButtonPauseTutorial.onClick.AddListener(() => {
            isTutorialNeed = false;
            currentCharacter.Walk("TrampPointToJump");
            Animator finger = GameObject.Find("Finger").GetComponent<Animator>();
            finger.gameObject.SetActive(false);
            ButtonPauseTutorial.gameObject.SetActive(false);
        });
        papaController.GetComponent<EntityPlayer>().LoadPlayerEntity(true, false, false, false);
        pepaController.GetComponent<EntityPlayer>().LoadPlayerEntity(true, false, false, false);
        mamaController.GetComponent<EntityPlayer>().LoadPlayerEntity(true, false, false, false);
        georgeController.GetComponent<EntityPlayer>().LoadPlayerEntity(true, false, false, false);
    }

    private void InitLayers()
    {
        // Higher values draw in front, so mama draws in front of Pepa, Pepa in front of George,
        // and George in front of papa.
        StaticParams.SetOrderInLayer("Hippo_mama", 80);
        StaticParams.SetOrderInLayer("Hippo_papa", 20);
        StaticParams.SetOrderInLayer("Pepa", 60);
        StaticParams.SetOrderInLayer("George", 40);

        // Only TextMesh objects that exist at this moment move to the UI sorting layer. Texts
        // spawned later by PushText keep their prefab's layer.
        TextMesh[] texts = FindObjectsOfType<TextMesh>();
        foreach (var item in texts)
        {
            Renderer renderer = item.GetComponent<Renderer>();
            renderer.sortingLayerName = "UI";
        }
    }

    private void Update()
    {
        // Trick tracking runs in two phases. animBeenStarted turns true once the animator has
        // entered the trick's state, so the trick only counts as finished after it has been
        // entered and then left. Without this, a trick would end on the frame it was requested,
        // before the animator switched state.
        if (bIsSwipeEnabled)
        {
            DirectionAngleInput();

            if (currentTrick != null)
            {
                if (animCurrentPlayer.GetCurrentAnimatorStateInfo(0).IsName(currentTrick.trickName))
                {
                    animBeenStarted = true;
                }

                if(animBeenStarted)
                {
                    if (!animCurrentPlayer.GetCurrentAnimatorStateInfo(0).IsName(currentTrick.trickName))
                    {
                        // With nothing queued, Kulbits -1 returns the animator to its plain flight
                        // state and frees currentTrick, so DoTrick accepts a new trick.
                        if (queueTrick == null)
                        {
                            currentTrick = null;
                            animBeenStarted = false;
                            animCurrentPlayer.SetInteger("Kulbits", -1);
                        }
                        else
                        {
                            currentTrick = queueTrick;
                            queueTrick = null;
                            animBeenStarted = false;
                            animCurrentPlayer.SetInteger("Kulbits", currentTrick.id);
                        }

                        // A new target direction is drawn only after a trick that matched the old
                        // one finishes. A wrong swipe leaves the same target up.
                        if (isCorrectSwipe)
                        {
                            SetTargetSwipeDirection();
                        }
                    }
                }
            }
        }
    }

    private void LateUpdate()
    {
        // During the fall, MoveTowards first closes up to flySpeed*300 units per second (25 units
        // per frame at 60 fps with flySpeed 5). The Lerp below then runs as well.
        if (currentGameType == Scene10_GameType.down)
        {
            Vector2 temp = Vector2.MoveTowards(transform.position, new Vector2(currentCharacter.transform.position.x, currentCharacter.transform.position.y), 
                Time.deltaTime * flySpeed * 300f);
            transform.position = new Vector3(temp.x, temp.y, transform.position.z);
        }

        // Lerp clamps t to 1. With flySpeed 5 at 60 fps, t is about 0.33, so a third of the gap
        // closes each frame. During the rise, JumpGame moves this object instead.
        if (currentGameType == Scene10_GameType.run || 
            currentGameType == Scene10_GameType.afterFall ||
            currentGameType == Scene10_GameType.down)
        {
            Vector2 temp = Vector2.Lerp(transform.position, currentCharacter.transform.position, Time.deltaTime * flySpeed * 4f);
            transform.position = new Vector3(temp.x, temp.y, transform.position.z);
        }
    }

    private IEnumerator Process()
    {
        yield return new WaitForSeconds(1.2f);

        // TalkDelayed keeps returning true while the phrase plays, so each of these loops blocks
        // until the line has been spoken.
        while (pepaController.TalkDelayed("hp-66", true))
            yield return new WaitForEndOfFrame();

        isTutorialNeed = true;
        // StartCoroutine runs JumpGame up to its first yield at once, which sets bIsInFlyNow to
        // true before the loop below checks it. The characters jump in the order mama, papa,
        // George, Pepa.
        StartCoroutine(JumpGame(mamaController));
        while (bIsInFlyNow)
            yield return new WaitForEndOfFrame();

        while (pepaController.TalkDelayed("hp-71", true))
            yield return new WaitForEndOfFrame();

        StartCoroutine(JumpGame(papaController));
        while (bIsInFlyNow)
            yield return new WaitForEndOfFrame();

        while (pepaController.TalkDelayed("hp-71", true))
            yield return new WaitForEndOfFrame();

        StartCoroutine(JumpGame(georgeController));
        while (bIsInFlyNow)
            yield return new WaitForEndOfFrame();

        while (pepaController.TalkDelayed("hp-71", true))
            yield return new WaitForEndOfFrame();

        StartCoroutine(JumpGame(pepaController));
        while (bIsInFlyNow)
            yield return new WaitForEndOfFrame();

        // JumpGame leaves each character parented to its physics holder, so they are unparented
        // here before being placed on the pedestals.
        pepaController.transform.parent = null;
        mamaController.transform.parent = null;
        papaController.transform.parent = null;
        georgeController.transform.parent = null;

        pepaController.animPlayer.Play("idle");
        mamaController.animPlayer.Play("idle");
        papaController.animPlayer.Play("idle");
        georgeController.animPlayer.Play("idle");

        Helpers.Find("PedistalBase").SetActive(true);

        List<PlayerController> all_Players = new List<PlayerController>();

        foreach (PlayerController item in FindObjectsOfType<PlayerController>())
        {
            all_Players.Add(item);
        }

        // Sorted by points, highest first. For example, points 45, 30, 62 and 18 give the order
        // 62, 45, 30, 18, and the 62 goes to PedistalPos_1. The four indexed lookups below need at
        // least four PlayerControllers in the scene.
        all_Players.Sort(delegate (PlayerController us1, PlayerController us2)
        {
            return us2.points.CompareTo(us1.points);
        });

        all_Players[0].transform.position = GameObject.Find("PedistalPos_1").transform.position;
        all_Players[1].transform.position = GameObject.Find("PedistalPos_2").transform.position;
        all_Players[2].transform.position = GameObject.Find("PedistalPos_3").transform.position;
        all_Players[3].transform.position = GameObject.Find("PedistalPos_4").transform.position;

        pepaController.WalkStop(WalkDirection.left);
        georgeController.WalkStop(WalkDirection.left);

        pepaController.animPlayer.SetBool("IdleTalking", false);
        mamaController.animPlayer.SetBool("IdleTalking", false);
        papaController.animPlayer.SetBool("IdleTalking", false);
        georgeController.animPlayer.SetBool("IdleTalking", false);

        transform.position = GameObject.Find("Pos_Cam").transform.position;

        GameObject go = GameObject.Find("TextPoints_1");
        // The int cast truncates, so 37.9 points shows as 37.
        go.GetComponent<TextMesh>().text = ((int)all_Players[0].points).ToString();
        go.GetComponent<Renderer>().sortingOrder = 10;

        go = GameObject.Find("TextPoints_2");
        go.GetComponent<TextMesh>().text = ((int)all_Players[1].points).ToString();
        go.GetComponent<Renderer>().sortingOrder = 10;

        go = GameObject.Find("TextPoints_3");
        go.GetComponent<TextMesh>().text = ((int)all_Players[2].points).ToString();
        go.GetComponent<Renderer>().sortingOrder = 10;

        go = GameObject.Find("TextPoints_4");
        go.GetComponent<TextMesh>().text = ((int)all_Players[3].points).ToString();
        go.GetComponent<Renderer>().sortingOrder = 10;

        // Starts from Pepa and replaces the winner only on a strictly higher score. A tie
        // therefore keeps Pepa or whichever tied character the search met first.
        PlayerController winner = pepaController;
        foreach (PlayerController item in FindObjectsOfType<PlayerController>())
            if (item.points > winner.points)
            {
                winner = item;
            }
        yield return new WaitForSeconds(2f);

        while (pepaController.TalkDelayed("hp-72", true))
            yield return new WaitForEndOfFrame();

        while (pepaController.TalkDelayed(GetPhraseWinnerName(winner), true))
            yield return new WaitForEndOfFrame();

        winner.animPlayer.Play("joy");

        yield return new WaitForSeconds(1.5f);

        StartCoroutine(JoyEffect(papaController));
        StartCoroutine(JoyEffect(pepaController));
        StartCoroutine(JoyEffect(mamaController));
        StartCoroutine(JoyEffect(georgeController));

        StaticParams.PushEffectFireworks();

        Debug.Log("--- END ---");

        yield return new WaitForSeconds(2.5f);

        yield return new WaitForSeconds(0.3f);
        StartCoroutine(StaticParams.Photo("Scene9", "Scene11"));
        yield break;
    }

    private IEnumerator JoyEffect(PlayerController _pc)
    {
        // The random delay of up to half a second staggers the four joy animations so they do not
        // start in sync.
        yield return new WaitForSeconds(Random.RandomRange(0.01f, 0.5f));
        _pc.animPlayer.SetBool("joy", true);
        yield break;
    }

    private string GetPhraseWinnerName(PlayerController _pc)
    {
        // Maps each character to the phrase key that announces it as winner. The other type and
        // any unknown type get an empty key.
        switch (_pc.playerType)
        {
            case PlayerType.pEpa:
                return "hp-77";
            case PlayerType.george:
                return "hp-76";
            case PlayerType.mama:
                return "hp-75";
            case PlayerType.pApa:
                return "hp-74";
            case PlayerType.other:
                return string.Empty;
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Reset to 1 at the start of each jump. It only scales the height computed before the fixed
    /// 150 replaces it.
    /// </summary>
    private float jumpKoef = 1f;
    private IEnumerator JumpGame(PlayerController _PlayerController)
    {
        trickCounter = 0;
        jumpKoef = 1f;
        RefreshTextPoints(0f);

        currentCharacter = _PlayerController;
        bIsInFlyNow = true;

        currentGameType = Scene10_GameType.run;

        _PlayerController.WalkSetWalkAnimType(WalkAnimType.Run);
        _PlayerController.Walk("TrampPointToJump");

        StartCoroutine(Tramplin(_PlayerController));

        // Each character needs a scene object named Shout_ plus its own name. Once the runner
        // passes that object's x, it shouts once.
        Transform shoutPoint = GameObject.Find("Shout_" + _PlayerController.name).transform;

        bool isShout = false;

        // WalkCheck stays true while the character is still walking to TrampPointToJump. Flight
        // only begins after it arrives.
        while (_PlayerController.WalkCheck())
        {
            if (_PlayerController.transform.position.x > shoutPoint.position.x && !isShout)
            {
                isShout = true;
                Shout(_PlayerController);
                _PlayerController.SimulateIdleTalking(true);
            }

            // isTutorialNeed is set only before the first jump and cleared only by the tutorial
            // button, so only mama's run pauses. It pauses when she comes within one unit of the
            // tutorial point and resumes when the button is pressed.
            if (isTutorialNeed)
                if (Vector2.Distance(_PlayerController.transform.position, trTutorialPoint.position) < 1f)
                {
                    StartCoroutine(Tutorial(_PlayerController));
                    yield return new WaitWhile(() => isTutorialNeed);
                }
            yield return new WaitForEndOfFrame();
        }

        Debug.Log("1");

        Debug.Log("2");
        yield return new WaitForEndOfFrame();
        Debug.Log("3");
        Debug.Log("4");

        animCurrentPlayer = _PlayerController.GetComponent<Animator>();

        bIsSwipeEnabled = true;

        currentTrick = null;
        queueTrick = null;

        currentGameType = Scene10_GameType.up;

        float defaultPlayerHeight = _PlayerController.transform.position.y;

        // The rise aims at a point 10 units ahead. The y value is overwritten below with a fixed
        // world height of 150, so heightStep and jumpKoef only reach the log.
        Vector2 targetHeight = new Vector2(_PlayerController.transform.position.x + 10f, defaultPlayerHeight + (heightStep * jumpKoef));
        float nextCheckPointHeight = defaultPlayerHeight + heightStep;
        Debug.Log("targetHeight  " + targetHeight.y + "  nextCheckPointHeight " + nextCheckPointHeight);
        targetHeight = new Vector2(targetHeight.x, 150f);

        // The target is chosen before the first frame of flight, so targetSwipeDirection is never
        // left at none while swipes are accepted.
        SetTargetSwipeDirection();

        StartCoroutine(DoRandomHelperTrick());

        animCurrentPlayer.SetInteger("flyState", 1);


        do
        {
            yield return new WaitForEndOfFrame();

            RefreshTextPoints(_PlayerController.points);

            // Each frame covers the fraction Time.deltaTime*flySpeed of the remaining distance,
            // about 8% at 60 fps with flySpeed 5. The loop stops once the character is within 1
            // unit below the target height. The follow lerp uses a factor of 150, which clamps t
            // to 1, so this object snaps onto the character.
            _PlayerController.transform.position = Vector2.Lerp(_PlayerController.transform.position, targetHeight, Time.deltaTime * flySpeed);
            Vector2 temp = Vector2.Lerp(transform.position, currentCharacter.transform.position, Time.deltaTime * flySpeed * 150f);
            transform.position = new Vector3(temp.x, temp.y, transform.position.z);
        }
        while (_PlayerController.transform.position.y < (targetHeight.y - 1f));
        // flyState 3 together with playing "top" forces the apex pose. One frame later, flyState 2
        // switches to falling.
        animCurrentPlayer.SetInteger("flyState", 3);
        animCurrentPlayer.Play("top");

        yield return new WaitForEndOfFrame();
        animCurrentPlayer.SetInteger("flyState", 2);
        _PlayerController.SimulateIdleTalking(false);

        Debug.Log("TOP REACHED");

        // do fall
        float speed = 0f;
        currentGameType = Scene10_GameType.down;
        // The fall is handed to physics. A fresh holder with a Rigidbody2D and a BoxCollider2D
        // takes the character as its child, so gravity moves both. useAutoMass derives the
        // holder's mass from its collider.
        GameObject playerHolder = new GameObject();
        playerHolder.AddComponent<Rigidbody2D>();
        playerHolder.AddComponent<BoxCollider2D>();
        playerHolder.transform.position = _PlayerController.transform.position;
        playerHolder.GetComponent<Rigidbody2D>().useAutoMass = true;
        _PlayerController.transform.parent = playerHolder.transform;

        do
        {
            // Every frame below the dive point hides the task, sets the dive animation (Kulbits
            // -2), blocks swipes and disables the character's collider, so taps can no longer hit
            // it.
            if (_PlayerController.transform.position.y <= trPointDive.position.y)
            {
                HideResetRawTask();
                animCurrentPlayer.SetInteger("Kulbits", -2);
                bIsSwipeEnabled = false;
                _PlayerController.GetComponent<BoxCollider2D>().enabled = false;
            }
            speed += Time.deltaTime / 4f;
            RefreshTextPoints(_PlayerController.points);
            yield return new WaitForEndOfFrame();

        }
        while (_PlayerController.transform.position.y > defaultPlayerHeight - 5f);

        yield return new WaitForSeconds(1f);

        _PlayerController.StopTalking();
        // Range(1, 3) on ints yields 1 or 2, one of two surfacing animations.
        animCurrentPlayer.SetInteger("Kulbits", UnityEngine.Random.Range(1, 3));

        yield return new WaitForSeconds(1f);

        Debug.Log("BOTTOM REACHED");

        currentGameType = Scene10_GameType.afterFall;
        yield return new WaitForSeconds(2.5f);

        // Looks up a scene object named AfterFall_ plus the character type. The holder is made
        // kinematic so gravity no longer acts while it moves there at 5 units per second.
        Transform toTr = GameObject.Find("AfterFall_" + _PlayerController.playerType.ToString()).transform;

        do
        {
            playerHolder.GetComponent<Rigidbody2D>().isKinematic = true;
            playerHolder.transform.position = Vector2.MoveTowards(playerHolder.transform.position, toTr.position, Time.deltaTime * 5f);
            yield return new WaitForEndOfFrame();
            Debug.Log(Vector2.Distance(playerHolder.transform.position, toTr.position));
        }
        while (Vector2.Distance(playerHolder.transform.position, toTr.position) > 0.15f);
        _PlayerController.animPlayer.SetInteger("Kulbits", UnityEngine.Random.Range(4, 6));
        playerHolder.GetComponent<Rigidbody2D>().isKinematic = false;

        yield return new WaitWhile(() => _PlayerController.TalkDelayed(PhraseAfterFall(_PlayerController), true));

        // Clearing the flag releases Process to start the next character.
        bIsInFlyNow = false;
        TextPoints.text = string.Empty;

        currentGameType = Scene10_GameType.none;
    }

    /// <summary>
    /// Moves the holder toward the scene object named _to at 5 units per second until it is within
    /// 0.005 units, then sets Kulbits to 4 or 5.
    /// </summary>
    private IEnumerator SwimAway(PlayerController _pc, GameObject _holder, string _to)
    {
        Transform toTr = GameObject.Find(_to).transform;

        do
        {
            _holder.transform.position = Vector2.MoveTowards(_holder.transform.position, toTr.position, Time.deltaTime * 5f);
            yield return new WaitForEndOfFrame();
        }
        while (Vector2.Distance(_holder.transform.position, toTr.position) > 0.005f);
        _pc.animPlayer.SetInteger("Kulbits", UnityEngine.Random.Range(4, 6));
        yield break;
    }

    private void RefreshTextPoints(float _points)
    {
        // Truncates toward zero for display, so 19.7 shows as 19.
        TextPoints.text = ((int)_points).ToString();
    }

    private void TextEffect()
    {
        TextPoints.GetComponent<Animator>().Play("TextBloom");
    }

    private IEnumerator Tramplin(PlayerController _pc)
    {
        // Waits until the runner passes the springboard animation point. The board and the
        // character's take-off animation then start on the same frame.
        while (_pc.transform.position.x < tTrampPointToAnimTramp.position.x)
        {
            yield return new WaitForEndOfFrame();
        }

        animTramplin.Play("tramplin");

        _pc.animPlayer.Play("start_jump");

        Debug.Log("11");
        yield return new WaitForSeconds(0.1f);

        Debug.Log("22");

        ShoutEnd(_pc);
    }

    private void Shout(PlayerController _pc)
    {
        // Each character type has its own shout phrase. The other type says nothing.
        switch (_pc.playerType)
        {
            case PlayerType.pEpa:
                _pc.TalkDelayed("hp-118");
                break;
            case PlayerType.george:
                _pc.TalkDelayed("mk-1");
                break;
            case PlayerType.mama:
                _pc.TalkDelayed("mh-2");
                break;
            case PlayerType.pApa:
                _pc.TalkDelayed("m-7");
                break;
            default:
                break;
        }
    }

    private IEnumerator DoRandomHelperTrick()
    {
        yield return new WaitForSeconds(3f);

        // When the stored value is 1, one Right trick fires automatically three seconds into the
        // flight.
        if (PlayerPrefs.GetInt("controlIsHard") == 1)
        {
            Right();
        }
    }

    private void ShoutEnd(PlayerController _pc)
    {
    }

    private IEnumerator RunShout(PlayerController _pc)
    {
        while (_pc.WalkCheck())
            yield return new WaitForEndOfFrame();
    }

    private TrickDescription GetRandomTrick()
    {
        // Chooses uniformly from the whole list. Range with int bounds excludes Count, so an empty
        // list throws on the index.
        return list_Tricks[Random.Range(0, list_Tricks.Count)];
    }

    private void DropSplash(PlayerController _pc, bool _swipeDone)
    {
        // Without a matched swipe every character gets splash 0. Each clone destroys itself after
        // 5 seconds.
        if (!_swipeDone)
        {
            Destroy(Instantiate(list_Splashes[0], trSplashPoint.position, Quaternion.identity), 5f);
            return;
        }

        switch (_pc.playerType)
        {
            case PlayerType.pEpa:
                Destroy(Instantiate(list_Splashes[2], trSplashPoint.position, Quaternion.identity), 5f);
                break;
            case PlayerType.george:
                Destroy(Instantiate(list_Splashes[1], trSplashPoint.position, Quaternion.identity), 5f);
                break;
            case PlayerType.mama:
                Destroy(Instantiate(list_Splashes[3], trSplashPoint.position, Quaternion.identity), 5f);
                break;
            case PlayerType.pApa:
                Destroy(Instantiate(list_Splashes[4], trSplashPoint.position, Quaternion.identity), 5f);
                break;
            default:
                break;
        }
    }

    private IEnumerator Tutorial(PlayerController _pc)
    {
        // The button is shown but disabled, and the character stops. The button only becomes
        // clickable, with the play sprite, after Pepa has finished phrase hp-114.
        ButtonPauseTutorial.gameObject.SetActive(true);
        ButtonPauseTutorial.interactable = false;
        _pc.WalkStop(WalkDirection.none);
        _pc.StopTalking();
        yield return new WaitForEndOfFrame();
        Animator finger = GameObject.Find("Finger").GetComponent<Animator>();
        finger.Play("Finger");
        yield return new WaitWhile(() => pepaController.TalkDelayed("hp-114"));
        yield return new WaitForEndOfFrame();
        ButtonPauseTutorial.interactable = true;
        ButtonPauseTutorial.GetComponent<Image>().sprite = spritePlayButton;
        yield return new WaitWhile(() => pepaController.TalkDelayed("hp-115"));
    }

    Vector2 currentPos = new Vector2();
    bool activeInput = false;

    /// <summary>
    /// A press records the start point and arms input. While held, the first drag beyond 20 pixels
    /// horizontally, or else vertically, is classified once and disarms input, so one gesture gives
    /// at most one trick. A release that is still armed counts as a tap.
    /// </summary>
    private void DirectionAngleInput()
    {
        if (Input.GetMouseButtonDown(0))
        {
            currentPos = Input.mousePosition;
            activeInput = true;
        }

        if (Input.GetMouseButton(0) && activeInput)
        {
            // The angle is atan(dy/dx) in degrees, between -90 and 90. For example, a drag from
            // (100,100) to (130,110) gives atan(10/30) ≈ 18.4°, which is a Right swipe.
            float angle = GetAngle(currentPos, Input.mousePosition);

            if (Input.mousePosition.x - currentPos.x > 20f)
            {
                if (angle < 45f && angle > -45f)
                {
                    Right();
                    activeInput = false;
                }
                else if (angle >= 45f)
                {
                    Up();
                    activeInput = false;
                }
                else if (angle <= -45f)
                {
                    Down();
                    activeInput = false;
                }
            }
            else if (Input.mousePosition.x - currentPos.x < -20f)
            {
                if (angle < 45f && angle > -45f)
                {
                    Left();
                    activeInput = false;
                }
                else if (angle >= 45f)
                {
                    Down();
                    activeInput = false;
                }
                else if (angle <= -45f)
                {
                    Up();
                    activeInput = false;
                }
            }
            else if (Input.mousePosition.y - currentPos.y > 20f)
            {
                if (Input.mousePosition.x - currentPos.x > 0)
                {
                    if (angle > 45f && angle <= 90f)
                    {
                        Up();
                        activeInput = false;
                    }
                    else if (angle <= 45f && angle >= -45f)
                    {
                        Right();
                        activeInput = false;
                    }
                }
                else if (Input.mousePosition.x - currentPos.x < 0f)
                {
                    if (angle < -45f && angle >= -89f)
                    {
                        Up();
                        activeInput = false;
                    }
                    else if (angle >= -45f)
                    {
                        Left();
                        activeInput = false;
                    }
                }
            }
            else if (Input.mousePosition.y - currentPos.y < -20f)
            {
                if (Input.mousePosition.x - currentPos.x > 0f)
                {
                    if (angle > -89f && angle < -45f)
                    {
                        Down();
                        activeInput = false;
                    }
                    else if (angle >= -45f)
                    {
                        Right();
                        activeInput = false;
                    }

                }
                else if (Input.mousePosition.x - currentPos.x < 0f)
                {
                    if (angle > 45f && angle < 89f)
                    {
                        Down();
                        activeInput = false;
                    }
                    else if (angle <= 45f)
                    {
                        Left();
                        activeInput = false;
                    }
                }
            }
        }

        // Only a release that produced no swipe is checked as a tap. A zero-direction raycast
        // tests the release point, and a hit on any PlayerController collider counts as Hit.
        if (Input.GetMouseButtonUp(0))
        {
            if (activeInput)
            {
                Vector2 rayPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                RaycastHit2D hit = Physics2D.Raycast(rayPos, Vector2.zero);

                if (hit.collider != null && hit.collider.GetComponent<PlayerController>())
                {
                    Hit();
                }
            }

            activeInput = false;
        }
    }

    /// <summary>
    /// The names form and to are used as given. L1 is to.y - form.y and L2 is to.x - form.x, so the
    /// result is the slope angle of the drag. When L2 is 0, the float division gives infinity and
    /// atan returns ±90.
    /// </summary>
    public static float GetAngle(Vector3 form, Vector3 to)
    {
        Vector3 v3 = Vector3.zero;
        v3.x = to.x;
        v3.y = form.y;
        float L1 = to.y - v3.y;
        float L2 = v3.x - form.x;

        float stepen = L1 / L2;

        return RadToDegree(Mathf.Atan(stepen));
    }

    public static float RadToDegree(float radians)
    {
        return (radians * 180f / Mathf.PI);
    }

    /// <summary>
    /// Incremented by every DoTrick call, even when the trick is ignored. It is reset at each jump.
    /// </summary>
    private int trickCounter = 0;

    private Animator animCurrentPlayer;
    private TrickDescription currentTrick;
    /// <summary>
    /// Update promotes this to currentTrick when the current one ends. Only null is assigned to it
    /// here.
    /// </summary>
    private TrickDescription queueTrick;
    /// <summary>
    /// Guards against treating a trick as finished before its animator state has been entered (see
    /// Update).
    /// </summary>
    private bool animBeenStarted;

    private void Right()
    {
        Debug.Log(list_Tricks[0].trickName);
        DoTrick(list_Tricks[0], SwipeDirection.right);
    }

    private void Left()
    {
        Debug.Log(list_Tricks[1].trickName);
        DoTrick(list_Tricks[1], SwipeDirection.left);
    }

    private void Up()
    {
        Debug.Log(list_Tricks[2].trickName);
        DoTrick(list_Tricks[2], SwipeDirection.up);
    }

    private void Down()
    {
        Debug.Log(list_Tricks[3].trickName);
        DoTrick(list_Tricks[3], SwipeDirection.down);
    }

    /// <summary>
    /// Hit passes none, which GetRandomSwipe never returns, so a tap plays the fifth trick without
    /// scoring.
    /// </summary>
    private void Hit()
    {
        Debug.Log(list_Tricks[4].trickName);
        DoTrick(list_Tricks[4], SwipeDirection.none);
    }

    private void DoTrick(TrickDescription _td, SwipeDirection _sd)
    {
        trickCounter++;

        // A trick is accepted only when none is playing. Swipes made during a trick are dropped,
        // apart from the counter.
        if (currentTrick == null)
        {
            currentTrick = _td;
            animBeenStarted = false;
            animCurrentPlayer.SetInteger("Kulbits", currentTrick.id);

            // Points are added only when the direction matches the target. A wrong direction still
            // plays the trick.
            if (targetSwipeDirection == _sd)
            {
                SwipeRawDone();
                TextEffect();
                currentCharacter.points += currentTrick.trickPoints;
                StartCoroutine(PushText(currentTrick.trickPoints));
            }
        }
    }

    private IEnumerator PushText(float _points)
    {
        // The clone spawns at the character. It is configured one frame later with this object's
        // transform and the score text transform.
        GameObject go = Instantiate(goSourceText, currentCharacter.transform.position, Quaternion.identity);
        yield return new WaitForEndOfFrame();
        go.GetComponent<Scene10_Text>().SetPoints(_points, transform, TextPoints.transform);
        yield break;
    }

    /// <summary>
    /// Maps each character to the phrase spoken after surfacing. George, the other type and any
    /// unknown type share mk-1.
    /// </summary>
    private string PhraseAfterFall(PlayerController _pc)
    {
        switch (_pc.playerType)
        {
            case PlayerType.pEpa:
                return "hp-62";
            case PlayerType.george:
                return "mk-1";
            case PlayerType.mama:
                return "mh-1";
            case PlayerType.pApa:
                return "m-6";
            case PlayerType.other:
                return "mk-1";
            default:
                return "mk-1";
        }
    }

    /// <summary>
    /// heightStep only feeds the logged height. flySpeed scales the rise lerp and all three follow
    /// speeds in LateUpdate and JumpGame.
    /// </summary>
    public float heightStep = 10f;
    public float flySpeed = 5f;

    /// <summary>
    /// Selects how LateUpdate follows the character: none and up leave it alone, and run, down and
    /// afterFall lerp toward the character.
    /// </summary>
    public enum Scene10_GameType
    {
        none,
        run,
        up,
        down,
        afterFall
    }

    private Scene10_GameType currentGameType;

    public enum SwipeDirection
    {
        none,
        left,
        right,
        up,
        down
    }

    /// <summary>
    /// Clears the done state and plays the neutral task animation without drawing a new target, so
    /// the old target stays stored.
    /// </summary>
    private void HideResetRawTask()
    {
        isCorrectSwipe = false;
        animTaskRaw.SetBool("done", false);
        animTaskRaw.Play("TaskRaw");
    }

    /// <summary>
    /// Draws a new target, clears any earlier success, and plays the arrow animation for that
    /// direction.
    /// </summary>
    private void SetTargetSwipeDirection()
    {
        isCorrectSwipe = false;
        animTaskRaw.SetBool("done", false);

        targetSwipeDirection = GetRandomSwipe();

        switch (targetSwipeDirection)
        {
            case SwipeDirection.left:
                animTaskRaw.Play("TaskRawLeft");
                break;
            case SwipeDirection.right:
                animTaskRaw.Play("TaskRawRight");
                break;
            case SwipeDirection.up:
                animTaskRaw.Play("TaskRawUp");
                break;
            case SwipeDirection.down:
                animTaskRaw.Play("TaskRawDown");
                break;
        }
    }

    private void SwipeRawDone()
    {
        isCorrectSwipe = true;
        animTaskRaw.SetBool("done", true);
    }

    private SwipeDirection GetRandomSwipe()
    {
        // Range(1, 5) on ints returns 1 to 4, so one of the four directions is always picked.
        switch (Random.Range(1, 5))
        {
            case 1:
                return SwipeDirection.down;
            case 2:
                return SwipeDirection.left;
            case 3:
                return SwipeDirection.right;
            case 4:
                return SwipeDirection.up;
            default:
                Debug.LogError("NO SWIPE GENERATED");
                return SwipeDirection.none;
        }
    }
}
