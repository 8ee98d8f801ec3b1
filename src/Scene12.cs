/*
 * Runs a scene in which four characters in turn order an ice cream built in four stages (cone, ice
 * cream, syrup, decoration), each finished by tapping the ingredient shown in a cloud. Process
 * drives the rounds: it starts Game for each character and polls isSmallGame, which Game sets true
 * on entry and false at its end, so rounds run one after another. Inside a round, Game writes the
 * stage into currentOrder and calls OverrideParamsEasy, which arms gameEasy for UpdateEasy; a
 * correct tap lowers partsLeft, and at zero UpdateEasy clears gameEasy so Game moves on. Static
 * drop events trigger spoken reactions, and LateUpdate eases the camera toward targets that the
 * coroutines set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using OBTAVEL.Audio;

/// <summary>
/// Drop and finish events are static, so every raiser and handler shares one invocation list.
/// OnEnable and OnDisable attach this component's handlers only while it is enabled. The static
/// instance field points at the last Scene12 to run Awake.
/// </summary>
public class Scene12 : MonoBehaviour
{
    /// <summary>
    /// Signature for drops where both the dragged item and the receiving DragGame_Parent are known;
    /// OnDropCorrect and OnDropWrong use it.
    /// </summary>
    public delegate void DropCorrect(DragGame_Child element, DragGame_Parent parent);

    /// <summary>
    /// Single-argument form used by the tap flow in UpdateEasy, which has no DragGame_Parent to
    /// pass.
    /// </summary>
    public delegate void DropCorrectOnePar(DragGame_Child element);

    public delegate void GameFinished();

    private PlayerController pepaController;
    private PlayerController georgeController;
    private PlayerController mamaController;
    private PlayerController papaController;
    private PlayerController Racoon_papaController;
    /// <summary>
    /// Filled once in Awake. TurnOffOtherItems walks it to switch colliders per stage, so copies
    /// instantiated later are not affected by that switching.
    /// </summary>
    private Scene12_Ingredient[] mas_allIngredientsOnScene;
    /// <summary>
    /// Shown only during the cone stage of Game and hidden once a cone has been picked.
    /// </summary>
    private GameObject podstavkaAllIcecreams;

    private Camera curCamera;
    /// <summary>
    /// UpdateHard invokes OnDropCorrect and OnDropWrong directly, while UpdateEasy checks
    /// OnDropCorrectOnePar for null first; OnEnable subscribes a handler to each.
    /// </summary>
    public static event DropCorrect OnDropCorrect;
    public static event DropCorrectOnePar OnDropCorrectOnePar;
    public static event DropCorrect OnDropWrong;
    public static event DropCorrectOnePar OnDropWrongOnePar;
    public static event GameFinished OnGameFinished;
    /// <summary>
    /// Picks the camera motion in LateUpdate: true gives proportional Lerp easing, false gives
    /// constant-speed MoveTowards.
    /// </summary>
    private bool isCameraMoveLerp;
    public static Scene12 instance;

    /// <summary>
    /// Caches every scene reference by object name before any Start runs. A name missing from the
    /// scene makes GameObject.Find return null, and the following GetComponent call then throws.
    /// </summary>
    private void Awake()
    {
        instance = this;
        pepaController = GameObject.Find("Pepa").GetComponent<PlayerController>();
        georgeController = GameObject.Find("George").GetComponent<PlayerController>();
        mamaController = GameObject.Find("Hippo_mama").GetComponent<PlayerController>();
        papaController = GameObject.Find("Hippo_papa").GetComponent<PlayerController>();
        Racoon_papaController = GameObject.Find("Racoon_papa").GetComponent<PlayerController>();
        // FindObjectsOfType returns only active objects, so ingredients inactive at this moment
        // are left out of TurnOffOtherItems.
        mas_allIngredientsOnScene = FindObjectsOfType<Scene12_Ingredient>();
        gocloud_base = (Transform)Helpers.Find("cloud_base", typeof(Transform));
        goCloud = (GameObject)Helpers.Find("cloud1_ctrlr_", typeof(GameObject));
        animCloud = (Animator)Helpers.Find("cloud1_ctrlr_", typeof(Animator));
        CloudEntityPos = (Transform)Helpers.Find("CloudEntityPos", typeof(Transform));
        podstavkaAllIcecreams = Helpers.Find("podstavkaAllIcecreams");
        curCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
        // Fixes draw order so characters overlap consistently: Pepa 180 in front, then Hippo_mama
        // 160, George 140, Hippo_papa 120, the cloud at 60 and Racoon_papa at -30 behind.
        InitLayers();
    }

    /// <summary>
    /// Each += here has a matching -= in OnDisable, so a disabled or destroyed component leaves no
    /// handler on the static events.
    /// </summary>
    private void OnEnable()
    {
        OnGameFinished += GameFinishedMet;
        OnDropCorrect += OnDropCorrectMet;
        OnDropWrong += OnDropWrongMet;
        OnDropCorrectOnePar += Scene12_OnDropCorrectOnePar;
        OnDropWrongOnePar += Scene12_OnDropWrongOnePar;
    }

    private void OnDisable()
    {
        OnGameFinished -= GameFinishedMet;
        OnDropCorrect -= OnDropCorrectMet;
        OnDropWrong -= OnDropWrongMet;
        OnDropCorrectOnePar -= Scene12_OnDropCorrectOnePar;
        OnDropWrongOnePar -= Scene12_OnDropWrongOnePar;
    }

    private void Scene12_OnDropWrongOnePar(DragGame_Child element)
    {
        Debug.Log("OnDropWrongMet");
        // The wrong-drop reaction is always voiced by pepaController, whichever character is the
        // current customer.
        StartCoroutine(StaticParams.Say(pepaController, new string[] { "hp-38", "hp-39", "hp-40", "hp-48", "hp-49", "hp-50", "hp-51" }));
    }

    private void Scene12_OnDropCorrectOnePar(DragGame_Child element)
    {
        Debug.Log("OnDropCorrectMet!!");
        StartCoroutine(StaticParams.Say(pepaController, new string[] { "hp-41", "hp-42", "hp-43", "hp-44", "hp-45", "hp-46", "hp-47" }));
    }

    private void GameFinishedMet()
    {
    }

    /// <summary>
    /// For items whose name contains "finery", this moves the dropped item from its drop point to
    /// the spot that the current cone's Scene12_Ingredient returns for it. Any earlier move
    /// coroutine on the same child is stopped first, so two lerps never fight over its position.
    /// SetLayer then restores the child's sorting order after the move ends. Requires
    /// currentOrder.currentRojok, which is set when a cone is chosen.
    /// </summary>
    private void OnDropCorrectMet(DragGame_Child _DragGame_Child, DragGame_Parent _DragGame_Parent)
    {
        Debug.Log("OnDropCorrectMet");
        StartCoroutine(StaticParams.Say(pepaController, new string[] { "hp-41", "hp-42", "hp-43", "hp-44", "hp-45", "hp-46", "hp-47" }));

        if (_DragGame_Child.name.Contains("finery"))
        {
            // Raises the child's sorting order for the trip so it draws above the cone while
            // moving.
            _DragGame_Child.SetTemp__OrderInLayer();
            if (_DragGame_Child.currentCoroutine != null)
            {
                StopCoroutine(_DragGame_Child.currentCoroutine);

            }
            _DragGame_Child.currentCoroutine = MoveToCorrectPlace(_DragGame_Child.transform, currentOrder.currentRojok.GetComponent<Scene12_Ingredient>().GetFineryPos(_DragGame_Child));
            StartCoroutine(_DragGame_Child.currentCoroutine);
            StartCoroutine(SetLayer(_DragGame_Child));
        }
    }

    private void OnDropWrongMet(DragGame_Child _DragGame_Child, DragGame_Parent _DragGame_Parent)
    {
        Debug.Log("OnDropWrongMet");
        StartCoroutine(StaticParams.Say(pepaController, new string[] { "hp-38", "hp-39", "hp-40", "hp-48", "hp-49", "hp-50", "hp-51" }));
    }

    /// <summary>
    /// Process is started first, but it only runs until its first yield, so all four
    /// LoadPlayerEntity calls happen in this same frame, before the 1.2 s wait ends. Racoon_papa is
    /// not loaded here.
    /// </summary>
    void Start()
    {
        StartCoroutine(Process());
        papaController.GetComponent<EntityPlayer>().LoadPlayerEntity(true, true, false, true);
        pepaController.GetComponent<EntityPlayer>().LoadPlayerEntity(true, true, false, true);
        mamaController.GetComponent<EntityPlayer>().LoadPlayerEntity(true, true, false, true);
        georgeController.GetComponent<EntityPlayer>().LoadPlayerEntity(true, true, false, true);
    }

    private void InitLayers()
    {
        StaticParams.SetOrderInLayer("Hippo_papa", 120);
        StaticParams.SetOrderInLayer("Hippo_mama", 160);
        StaticParams.SetOrderInLayer("Pepa", 180);
        StaticParams.SetOrderInLayer("George", 140);
        StaticParams.SetOrderInLayer("cloud1_ctrlr_", 60);
        StaticParams.SetOrderInLayer("Racoon_papa", -30);
    }

    /// <summary>
    /// Both run every frame, and each returns at once unless its own flag (game or gameEasy) is
    /// set.
    /// </summary>
    void Update()
    {
        UpdateHard();
        UpdateEasy();
    }

    /// <summary>
    /// Written by Game and Process and read by LateUpdate; z stays at -10 so the camera sits in
    /// front of the 2D scene.
    /// </summary>
    private float targetCamSize = 5f;
    private Vector3 targetCameraMove = new Vector3(0f, 0f, -10f);

    /// <summary>
    /// Using Time.deltaTime as the Lerp factor moves a fraction of the remaining gap each frame: at
    /// 60 fps the size covers about 1/60 of the way from 5 toward 5.5 per frame, so it approaches
    /// without overshooting. MoveTowards instead moves at most 2 units per second.
    /// </summary>
    private void LateUpdate()
    {
        curCamera.orthographicSize = Mathf.Lerp(curCamera.orthographicSize, targetCamSize, Time.deltaTime);
        if (isCameraMoveLerp)
        {
            curCamera.transform.position = Vector3.Lerp(curCamera.transform.position, targetCameraMove, Time.deltaTime * 2f);
        }
        else
        {
            curCamera.transform.position = Vector3.MoveTowards(curCamera.transform.position, targetCameraMove, Time.deltaTime * 2f);
        }
    }

    /// <summary>
    /// True while a Game round is running; Process polls it to start the next character only after
    /// the current one finishes.
    /// </summary>
    private bool isSmallGame;
    /// <summary>
    /// Replaced by GenerateOrder at the start of each round, then updated stage by stage with the
    /// target type, the base type and the chosen cone.
    /// </summary>
    private OrderParams currentOrder;
    private PlayerController currentActivePlayer;

    /// <summary>
    /// After a 1.2 s fade wait, this runs Game for George, mama, papa and Pepa in that order. The
    /// polling works because StartCoroutine runs Game up to its first yield right away, and Game
    /// sets isSmallGame true before that yield; otherwise the loop would see false and start the
    /// next round at once. It ends with a group walk, a celebration, a photo and a saved completion
    /// flag.
    /// </summary>
    private IEnumerator Process()
    {
        StartCoroutine(StaticParams.AutoFade());
        yield return new WaitForSeconds(1.2f);

        StartCoroutine(Game(georgeController));
        while (isSmallGame)
        {
            yield return new WaitForEndOfFrame();
        }

        StartCoroutine(Game(mamaController));
        while (isSmallGame)
        {
            yield return new WaitForEndOfFrame();
        }

        StartCoroutine(Game(papaController));
        while (isSmallGame)
        {
            yield return new WaitForEndOfFrame();
        }

        StartCoroutine(Game(pepaController));
        while (isSmallGame)
        {
            yield return new WaitForEndOfFrame();
        }

        // Shifts the camera right to frame the closing group scene.
        targetCameraMove = new Vector3(1.89f, 0f, -10f);

        // The walks start 0.4, 0.8 and 0.6 s apart, and WaitWhile then holds until GroupWalkCheck
        // reports that all four have stopped.
        georgeController.Walk("Pos_George1");
        yield return new WaitForSeconds(.4f);
        mamaController.Walk("Pos_Mama1");
        yield return new WaitForSeconds(.8f);
        papaController.Walk("Pos_Papa1");
        yield return new WaitForSeconds(.6f);
        pepaController.Walk("Pos_Pepa1");
        yield return new WaitWhile(() => GroupWalkCheck());

        pepaController.WalkStop(WalkDirection.left);
        georgeController.WalkStop(WalkDirection.left);
        mamaController.WalkStop(WalkDirection.right);
        papaController.WalkStop(WalkDirection.right);

        // WaitWhile resumes once TalkDelayed stops returning true, the same waiting pattern the
        // other talk loops use.
        yield return new WaitWhile(() => pepaController.TalkDelayed("hp-113"));

        StartCoroutine(JoyEffect(papaController));
        StartCoroutine(JoyEffect(pepaController));
        StartCoroutine(JoyEffect(mamaController));
        StartCoroutine(JoyEffect(georgeController));

        // Three calls, so three firework effects are pushed at once.
        StaticParams.PushEffectFireworks();
        StaticParams.PushEffectFireworks();
        StaticParams.PushEffectFireworks();

        // The two waits together pause 2.5 s before the photo.
        yield return new WaitForSeconds(2.2f);
        yield return new WaitForSeconds(0.3f);
        StartCoroutine(StaticParams.Photo("Scene12", "Scene11"));
        // The photo coroutine is started but not awaited, so this flag is written in the same
        // frame.
        PlayerPrefs.SetInt("GameFullyCompleted", 1);
        yield break;
    }

    /// <summary>
    /// The random delay of 0.01 to 0.5 s per character makes the four joy animations start at
    /// different moments.
    /// </summary>
    private IEnumerator JoyEffect(PlayerController _pc)
    {
        yield return new WaitForSeconds(Random.RandomRange(0.01f, .5f));
        _pc.animPlayer.SetBool("joy", true);
        yield break;
    }

    /// <summary>
    /// Runs one character's full order. Each stage sets currentTargetIngredientType and
    /// currentIngredientBaseType, shows the wanted item in the cloud, calls OverrideParamsEasy with
    /// one part, and waits for gameEasy to clear. Between stages the stand PodstavkaTrain is moved
    /// with MoveToCorrectPlace, the loop waits on isInMoveNow, and the character walks to the next
    /// WayPointOrder station. The round ends by clearing isSmallGame.
    /// </summary>
    private IEnumerator Game(PlayerController _PlayerController)
    {
        currentActivePlayer = _PlayerController;
        // An aspect of 1.5 or more (16:9 is 1.78) gets size 5.5; 4:3 (1.33) gets 5.
        targetCamSize = Camera.main.aspect >= 1.5f ? 5.5f : 5f;
        targetCameraMove = new Vector3(-1.5f, 0f, -10f);
        isSmallGame = true;
        currentOrder = GenerateOrder();
        // The ice cream drop zone's collider stays on only until the ice cream stage is done.
        currentOrder.bcIcecreamPlace.enabled = true;

        goCloud.transform.position = GameObject.Find("CloudPos").transform.position;

        Racoon_papaController.Walk("Pos_Racoon_papa");

        //Spawn Rojok podstavka
        DragGame_Child PodstavkaTrain = GameObject.Find("PodstavkaTrain").GetComponent<DragGame_Child>();
        // Stopping the stored coroutine before replacing it keeps at most one move running on the
        // stand; the same pattern repeats before every move below.
        if (PodstavkaTrain.currentCoroutine != null)
        {
            StopCoroutine(PodstavkaTrain.currentCoroutine);

        }
        PodstavkaTrain.currentCoroutine = MoveToCorrectPlace(PodstavkaTrain.transform, GameObject.Find("PodstavkaTrain_zeroPos").transform);
        StartCoroutine(PodstavkaTrain.currentCoroutine);
        // MoveToCorrectPlace sets isInMoveNow synchronously when started, so this wait cannot pass
        // before the move has begun.
        while (PodstavkaTrain.isInMoveNow)
        {
            yield return new WaitForEndOfFrame();
        }

        _PlayerController.Walk("WayPointOrder");
        while (_PlayerController.WalkCheck())
        {
            yield return new WaitForEndOfFrame();
        }

        //Talk
        if (ieTalkOrder != null)
        {
            StopCoroutine(ieTalkOrder);

        }
        ieTalkOrder = IeTalkOrder();
        StartCoroutine(ieTalkOrder);

        // A click stops the order speech and Pepa's current phrase. When IeTalkOrder ends on its
        // own it nulls ieTalkOrder, so the loop exits in both cases. After a click the field still
        // holds the stopped iterator, and the next round stops it again before replacing it.
        while (ieTalkOrder != null)
        {
            if (Input.GetMouseButtonDown(0) && ieTalkOrder != null)
            {
                StopCoroutine(ieTalkOrder);
                pepaController.StopTalking();
                break;
            }

            // Yielding null resumes every frame, so GetMouseButtonDown, which is true only in the
            // frame of the press, is never missed.
            yield return null;
        }

        while (pepaController.TalkDelayed("hp-106", true))
        {
            yield return new WaitForEndOfFrame();
        }


        //ROJOK
        currentOrder.currentTargetIngredientType = currentOrder.rojok.ingredientType;
        currentOrder.currentIngredientBaseType = IngredientBaseType.rojok;
        // Loads the prefab "Scene12/" plus the enum name, so each IngredientType value needs a
        // resource of exactly that name.
        CloudSetWantedEntity(Resources.Load<GameObject>(("Scene12/" + currentOrder.currentTargetIngredientType.ToString())));

        podstavkaAllIcecreams.SetActive(true);
        // One correct tap ends the stage. Because nameTarget is "PodstavkaTrain", UpdateEasy sends
        // a copy of the tapped cone to that object and stores the copy as currentRojok.
        OverrideParamsEasy(1, true, currentOrder.currentTargetIngredientType.ToString(), "PodstavkaTrain");
        while (gameEasy)
        {
            yield return new WaitForEndOfFrame();
        }


        //sound -- Rojok popadanie
        SFX.Play("Выбор рожка для мороженного");

        //close entity
        podstavkaAllIcecreams.SetActive(false);

        Debug.Log("s");
        SoundEffectsController.StopAll();
        // Resets the camera to the same framing Game set at the start of the round.
        targetCamSize = Camera.main.aspect >= 1.5f ? 5.5f : 5f;
        targetCameraMove = new Vector3(-1.5f, 0f, -10f);

        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        while (pepaController.TalkDelayed("hp-107", true))
        {
            yield return new WaitForEndOfFrame();
        }


        //ICECREAM
        currentOrder.currentTargetIngredientType = currentOrder.iceCream.ingredientType;
        currentOrder.currentIngredientBaseType = IngredientBaseType.icecream;
        // With an empty nameTarget, UpdateEasy makes no copy and reports the tapped original; a
        // tapped object whose name contains "icecream_" also plays its lever.
        OverrideParamsEasy(1, true, currentOrder.currentTargetIngredientType.ToString(), string.Empty);

        CloudSetWantedEntity(Resources.Load<GameObject>(("Scene12/" + currentOrder.currentTargetIngredientType.ToString())));
        while (gameEasy)
        {
            yield return new WaitForEndOfFrame();
        }

        //sound -- Iceceram positing
        SFX.Play("насыпает мороженное");

        Racoon_papaController.animPlayer.Play("spade_work");
        if (PodstavkaTrain.currentCoroutine != null)
        {
            StopCoroutine(PodstavkaTrain.currentCoroutine);

        }
        // Moves the stand under the machine position that currentOrder gives for the chosen ice
        // cream.
        PodstavkaTrain.currentCoroutine = MoveToCorrectPlace(PodstavkaTrain.transform, currentOrder.IcecreamPositionInMachine());
        StartCoroutine(PodstavkaTrain.currentCoroutine);
        while (PodstavkaTrain.isInMoveNow)
        {
            yield return new WaitForEndOfFrame();
        }


        //ICECREAM EFFECT
        Debug.Log("EFFECT ICECREAM FALL");
        // The cone copy chosen in the first stage; the syrup step below reuses the same reference.
        Scene12_Ingredient ingrRojok = currentOrder.currentRojok.GetComponent<Scene12_Ingredient>();
        StartCoroutine(IcecreamEffect(currentOrder.iceCream.ingredientType));

        ingrRojok.AnimPlay("iceCream");
        ingrRojok.SetRojokIceCreamColor(currentOrder.currentTargetIngredientType);


        // This 2 s wait matches the 2 s that IcecreamEffect keeps its effect visible.
        yield return new WaitForSeconds(2f);
        if (PodstavkaTrain.currentCoroutine != null)
        {
            StopCoroutine(PodstavkaTrain.currentCoroutine);

        }
        PodstavkaTrain.currentCoroutine = MoveToCorrectPlace(PodstavkaTrain.transform, GameObject.Find("RojokSiropPos").transform);
        StartCoroutine(PodstavkaTrain.currentCoroutine);
        while (PodstavkaTrain.isInMoveNow)
        {
            yield return new WaitForEndOfFrame();
        }

        // Turns off the drop zone used during the ice cream stage before moving to the syrup
        // station.
        currentOrder.bcIcecreamPlace.enabled = false;
        targetCamSize = Camera.main.aspect >= 1.5f ? 5.5f : 5f;
        targetCameraMove = new Vector3(2.28f, 0f, -10f);
        Racoon_papaController.Walk("Pos_Racoon_papa (1)");
        CloudHide();
        _PlayerController.Walk("WayPointOrder (1)");
        while (_PlayerController.WalkCheck())
        {
            yield return new WaitForEndOfFrame();
        }

        // The cloud is moved only after the character reaches the new station.
        goCloud.transform.position = GameObject.Find("CloudPos (1)").transform.position;

        while (pepaController.TalkDelayed("hp-108", true))
        {
            yield return new WaitForEndOfFrame();
        }


        //SYRUP
        currentOrder.currentTargetIngredientType = currentOrder.syrup.ingredientType;
        currentOrder.currentIngredientBaseType = IngredientBaseType.syrup;

        CloudSetWantedEntity(Resources.Load<GameObject>(("Scene12/" + currentOrder.currentTargetIngredientType.ToString())));
        OverrideParamsEasy(1, true, currentOrder.currentTargetIngredientType.ToString(), string.Empty);

        while (gameEasy)
        {
            yield return new WaitForEndOfFrame();
        }

        //sound -- Sirop polivanie
        SFX.Play("украшение и крем для мороженного");

        // Plays the same spade_work animation used in the ice cream stage.
        Racoon_papaController.animPlayer.Play("spade_work");

        StartCoroutine(IcecreamEffect(currentOrder.syrup.ingredientType));

        ingrRojok.AnimPlay("Sirop");
        ingrRojok.SetRojokSiropColor(currentOrder.currentTargetIngredientType);

        yield return new WaitForSeconds(2f);

        targetCamSize = Camera.main.aspect >= 1.5f ? 5.5f : 5f;
        targetCameraMove = new Vector3(5.49f, 0f, -10f);
        Racoon_papaController.Walk("Pos_Racoon_papa (2)");
        CloudHide();

        if (PodstavkaTrain.currentCoroutine != null)
        {
            StopCoroutine(PodstavkaTrain.currentCoroutine);

        }
        PodstavkaTrain.currentCoroutine = MoveToCorrectPlace(PodstavkaTrain.transform, GameObject.Find("FineryPosForPodstavka").transform);

        StartCoroutine(PodstavkaTrain.currentCoroutine);
        while (PodstavkaTrain.isInMoveNow)
        {
            yield return new WaitForEndOfFrame();
        }

        _PlayerController.Walk("WayPointOrder (2)");
        while (_PlayerController.WalkCheck())
        {
            yield return new WaitForEndOfFrame();
        }

        goCloud.transform.position = GameObject.Find("CloudPos (2)").transform.position;

        while (pepaController.TalkDelayed("hp-109", true))
        {
            yield return new WaitForEndOfFrame();
        }

        //FINERY
        currentOrder.currentRojok.gameObject.AddComponent<DragGame_Parent>();
        currentOrder.currentRojok.gameObject.GetComponent<BoxCollider2D>().enabled = true;

        currentOrder.currentTargetIngredientType = currentOrder.finery.ingredientType;
        currentOrder.currentIngredientBaseType = IngredientBaseType.finery;
        CloudSetWantedEntity(Resources.Load<GameObject>(("Scene12/" + currentOrder.currentTargetIngredientType.ToString())));
        // A nameTarget starting with "FineryPos_" makes UpdateEasy search the cone's children for
        // that exact name instead of the whole scene.
        OverrideParamsEasy(1, true, currentOrder.currentTargetIngredientType.ToString(), "FineryPos_" + currentOrder.currentTargetIngredientType.ToString());

        while (gameEasy)
        {
            yield return new WaitForEndOfFrame();
        }

        //sound -- Рожок
        SFX.Play("Zvyk zaleta");

        CloudHide();
        yield return new WaitForSeconds(1.5f);
        _PlayerController.Walk("WayPointOrder (3)");
        while (_PlayerController.WalkCheck())
        {
            yield return new WaitForEndOfFrame();
        }

        _PlayerController.animPlayer.Play("joy");
        // Gives the finished cone's Entity to the character without saving it.
        _PlayerController.GetComponent<EntityPlayer>().PlaceCorrectEntityWithoutSave(currentOrder.currentRojok.GetComponent<Entity>());

        yield return new WaitForSeconds(1.2f);


        // Characters other than papa walk on to WayPointOrder2; for papa, the following WalkCheck
        // loop only waits until it reports no walk.
        if (_PlayerController.playerType != PlayerType.pApa)
        {
            //User go to Papa
            _PlayerController.Walk("WayPointOrder2");
        }

        while (_PlayerController.WalkCheck())
        {
            yield return new WaitForEndOfFrame();
        }

        // Picks one of the three closing phrase keys.
        while (pepaController.TalkDelayed_RandomPhrase(new string[] { "hp-110", "hp-111", "hp-112" }, true))
        {
            yield return new WaitForEndOfFrame();
        }

        isSmallGame = false;
        Debug.Log("---END---");
        yield break;
    }

    /// <summary>
    /// Shows the object named "IcecreamEffect_" plus the type for 2 s and then hides it again.
    /// </summary>
    private IEnumerator IcecreamEffect(IngredientType _IngredientType)
    {
        GameObject go = Helpers.Find("IcecreamEffect_" + _IngredientType.ToString());
        go.SetActive(true);
        yield return new WaitForSeconds(2f);
        go.SetActive(false);
        yield break;
    }

    /// <summary>
    /// Candidate ingredients for each stage; GenerateOrder indexes into all four lists.
    /// </summary>
    public List<Ingredient> list_rojok = new List<Ingredient>();
    public List<Ingredient> list_icecream = new List<Ingredient>();
    public List<Ingredient> list_syrup = new List<Ingredient>();
    public List<Ingredient> list_finery = new List<Ingredient>();

    /// <summary>
    /// Random.Range with int bounds excludes the upper bound, so each valid index is equally
    /// likely. For an empty list Range(0, 0) returns 0, and indexing it throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    private OrderParams GenerateOrder()
    {
        return new OrderParams
        {
            rojok = list_rojok[Random.Range(0, list_rojok.Count)],
            finery = list_finery[Random.Range(0, list_finery.Count)],
            iceCream = list_icecream[Random.Range(0, list_icecream.Count)],
            syrup = list_syrup[Random.Range(0, list_syrup.Count)],
            bcIcecreamPlace = GameObject.Find("IceCreamPlace").GetComponent<BoxCollider2D>()
        };
    }

    /// <summary>
    /// Enables colliders only on ingredients whose base type matches the current stage, so the
    /// raycasts in the update methods can hit only those; during the syrup stage, for example, only
    /// syrup colliders are on.
    /// </summary>
    private void TurnOffOtherItems()
    {
        foreach (Scene12_Ingredient ing in mas_allIngredientsOnScene)
        {
            if (ing.currentIngreientBaseType == currentOrder.currentIngredientBaseType)
            {
                ing.GetComponent<BoxCollider2D>().enabled = true;
            }
            else
            {
                ing.GetComponent<BoxCollider2D>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Stops all playing sound effects first, then waits until pepaController finishes the phrase.
    /// </summary>
    private IEnumerator Say(string _phrase)
    {
        SoundEffectsController.StopAll();
        while (pepaController.TalkDelayed(_phrase))
        {
            yield return new WaitForEndOfFrame();
        }
        yield break;
    }

    /// <summary>
    /// State shared between the OverrideParams methods, which set it, and UpdateHard/UpdateEasy,
    /// which read it each frame.
    /// </summary>
    private int partsLeft;
    private bool isGetByName;
    private string nameChild;
    private string nameTarget;
    private float helperTimer;

    /// <summary>
    /// Arms the drag mode in UpdateHard; it sets no nameTarget because that mode finds its target
    /// by raycast on release.
    /// </summary>
    private void OverrideParams(int _partsLeft, bool _isGetByName, string _nameChild)
    {
        partsLeft = _partsLeft;
        nameChild = _nameChild;
        isGetByName = _isGetByName;
        game = true;
        TurnOffOtherItems();
        Debug.Log(currentOrder.currentIngredientBaseType.ToString() + "    " + currentOrder.currentTargetIngredientType.ToString());
    }

    /// <summary>
    /// Arms the tap mode in UpdateEasy; partsLeft is the number of correct taps needed, and every
    /// call in Game passes 1.
    /// </summary>
    private void OverrideParamsEasy(int _partsLeft, bool _isGetByName, string _nameChild, string _nameTarget)
    {
        partsLeft = _partsLeft;
        nameChild = _nameChild;
        isGetByName = _isGetByName;
        nameTarget = _nameTarget;
        gameEasy = true;
        TurnOffOtherItems();
        Debug.Log(currentOrder.currentIngredientBaseType.ToString() + "    " + currentOrder.currentTargetIngredientType.ToString());
    }

    public bool game;

    /// <summary>
    /// The implicit bool test on a GameObject treats destroyed objects as null, so nothing is
    /// stored for them. The Animator is optional and is only copied when present.
    /// </summary>
    private void StoreCurrentRojok(GameObject _goRojok)
    {
        if (_goRojok)
        {
            currentOrder.currentRojok = _goRojok.transform;
            if (_goRojok.GetComponent<Animator>())
            {
                currentOrder.animRojok = _goRojok.GetComponent<Animator>();
            }
        }
    }

    public bool gameEasy;
    /// <summary>
    /// Kept across frames because in UpdateHard the press and the release happen in different
    /// frames; it holds the original that was pressed.
    /// </summary>
    private Transform hit;
    public bool pressed;
    private GameObject goDuplicate;

    /// <summary>
    /// Drag mode. A press raycasts at the cursor point (a zero direction makes it a point test),
    /// accepts the hit by name or by DragGame_Child unless busyBack is set, and makes a copy from
    /// the resource with the same name. While held, the copy eases toward the cursor at 5 times
    /// deltaTime. On release, a drop on a DragGame_Parent while the original's name equals the
    /// target type counts as correct; otherwise the copy returns and is destroyed.
    /// </summary>
    private void UpdateHard()
    {
        if (game)
        {
            if (partsLeft > 0)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero).transform;
                    if (hit)
                    {
                        if ((isGetByName ? hit.name.Contains(nameChild) : hit.GetComponent<DragGame_Child>()) && !hit.GetComponent<DragGame_Child>().busyBack)
                        {
                            pressed = true;
                            goDuplicate = Instantiate(Resources.Load<GameObject>("Scene12/" + hit.name), hit.transform.position, Quaternion.identity);
                            // Turning off the copy's collider keeps the release raycast from
                            // hitting the dragged copy instead of what lies under it.
                            goDuplicate.GetComponent<BoxCollider2D>().enabled = false;
                            goDuplicate.GetComponent<DragGame_Child>().SetTemp__OrderInLayer();

                            if (goDuplicate.GetComponent<Scene12_Ingredient>().currentIngreientBaseType == IngredientBaseType.rojok)
                            {
                                StoreCurrentRojok(goDuplicate);
                            }
                        }
                    }
                }

                if (pressed)
                {
                    var defPos = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    goDuplicate.transform.position = Vector2.Lerp(goDuplicate.transform.position, defPos, Time.deltaTime * 5f);
                    if (Input.GetMouseButtonUp(0))
                    {
                        pressed = false;
                        // This local hit shadows the field; this.hit below is still the original
                        // that was pressed.
                        RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                        if (hit.collider != null)
                        {
                            if (hit && hit.transform.GetComponent<DragGame_Parent>())
                            {
                                // The check uses the name of the pressed original, not the name of
                                // the drop target.
                                if (currentOrder.currentTargetIngredientType.ToString() == this.hit.name)
                                {
                                    if (goDuplicate.GetComponent<DragGame_Child>().currentCoroutine != null)
                                    {
                                        StopCoroutine(goDuplicate.GetComponent<DragGame_Child>().currentCoroutine);

                                    }
                                    goDuplicate.GetComponent<DragGame_Child>().currentCoroutine = MoveToCorrectPlace(goDuplicate.transform, hit.transform);
                                    StartCoroutine(goDuplicate.GetComponent<DragGame_Child>().currentCoroutine);

                                    goDuplicate.transform.parent = hit.transform;
                                    partsLeft--;
                                    goDuplicate.GetComponent<DragGame_Child>().placed = true;

                                    OnDropCorrect(goDuplicate.GetComponent<DragGame_Child>(), hit.transform.GetComponent<DragGame_Parent>());
                                }
                                else
                                {
                                    OnDropWrong(this.hit.GetComponent<DragGame_Child>(), hit.transform.GetComponent<DragGame_Parent>());
                                }
                            }
                        }
                        // Copies that missed, or that are flagged to return after a correct move,
                        // go back to the original's defaultPosition and are destroyed when they
                        // arrive.
                        if (!goDuplicate.GetComponent<DragGame_Child>().placed || goDuplicate.GetComponent<Scene12_Ingredient>().isNeedMoveBackAfterTrueMove)
                        {
                            this.hit.GetComponent<BoxCollider2D>().enabled = true;
                            if (goDuplicate.GetComponent<DragGame_Child>().currentCoroutine != null)
                            {
                                StopCoroutine(goDuplicate.GetComponent<DragGame_Child>().currentCoroutine);

                            }
                            goDuplicate.GetComponent<DragGame_Child>().currentCoroutine = MoveBack(goDuplicate.transform, this.hit.GetComponent<DragGame_Child>(), true);
                            StartCoroutine(goDuplicate.GetComponent<DragGame_Child>().currentCoroutine);
                            this.hit = null;
                        }
                    }
                }
            }
            else if (partsLeft == 0)
            {
                game = false;
                OnGameFinished();
            }
        }
    }

    /// <summary>
    /// Tap mode. A tap counts only if the hit name contains nameChild and also equals the target
    /// type name exactly: for a target type X, an object named "X" passes, but "X_big" contains X
    /// and still fails. In this method a wrong tap raises no event and changes no state.
    /// </summary>
    private void UpdateEasy()
    {
        if (gameEasy)
        {
            if (partsLeft > 0)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero).transform;
                    if (hit)
                    {
                        if (hit.name.Contains(nameChild) && currentOrder.currentTargetIngredientType.ToString() == this.hit.name)
                        {
                            GameObject _t = null;
                            if (!hit.GetComponent<DragGame_Child>().busyBack)
                            {
                                if (hit.name.Contains("icecream_")) { Lever(currentOrder.currentTargetIngredientType); }
                                // A non-empty nameTarget sends a copy to that target and parents
                                // it there; an empty one only reports the tapped original.
                                if (nameTarget != string.Empty)
                                {
                                    goDuplicate = Instantiate(Resources.Load<GameObject>("Scene12/" + hit.name), hit.transform.position, Quaternion.identity);
                                    goDuplicate.GetComponent<BoxCollider2D>().enabled = false;
                                    goDuplicate.GetComponent<DragGame_Child>().SetTemp__OrderInLayer();

                                    if (nameTarget.Contains("FineryPos"))
                                    {
                                        // GetComponentsInChildren includes the cone itself; if
                                        // several children share the name, the last one visited
                                        // wins.
                                        foreach (Transform _tn in currentOrder.currentRojok.GetComponentsInChildren<Transform>())
                                        {
                                            if (_tn.name == nameTarget)
                                            { _t = _tn.gameObject; }
                                        }
                                    }
                                    else { _t = GameObject.Find(nameTarget); }

                                    if (goDuplicate.GetComponent<DragGame_Child>().currentCoroutine != null)
                                    {
                                        StopCoroutine(goDuplicate.GetComponent<DragGame_Child>().currentCoroutine);

                                    }
                                    goDuplicate.GetComponent<DragGame_Child>().currentCoroutine = MoveToCorrectPlace(goDuplicate.transform, _t.transform);
                                    StartCoroutine(goDuplicate.GetComponent<DragGame_Child>().currentCoroutine);

                                    goDuplicate.transform.parent = _t.transform;
                                    goDuplicate.GetComponent<DragGame_Child>().placed = true;
                                    if (OnDropCorrectOnePar != null)
                                    {
                                        OnDropCorrectOnePar(goDuplicate.GetComponent<DragGame_Child>());
                                    }
                                }
                                else
                                {
                                    if (OnDropCorrectOnePar != null)
                                    {
                                        OnDropCorrectOnePar(hit.GetComponent<DragGame_Child>());
                                    }
                                }
                                partsLeft--;

                                // Only cone taps store a cone. At that stage nameTarget is
                                // non-empty, so goDuplicate is the copy made by this tap.
                                if (hit.GetComponent<Scene12_Ingredient>().currentIngreientBaseType == IngredientBaseType.rojok)
                                {
                                    StoreCurrentRojok(goDuplicate);
                                }
                            }
                        }
                    }
                }
            }
            else if (partsLeft == 0)
            {
                // Clears references so the next stage cannot reuse this stage's copy; Game sees
                // gameEasy false the next time it resumes.
                goDuplicate = null;
                hit = null;
                gameEasy = false;
                OnGameFinished();
            }
        }
    }

    /// <summary>
    /// Filled on the first Lever call and reused after that.
    /// </summary>
    private List<Animator> mas_AnimLevers = new List<Animator>();

    /// <summary>
    /// Plays the first cached lever whose name contains the ice cream type's enum name; if none
    /// matches, nothing happens.
    /// </summary>
    private void Lever(IngredientType _icecreamType)
    {
        if (mas_AnimLevers.Count == 0)
        {
            foreach (Animator _animLevers in FindObjectsOfType<Animator>())
            {
                if (_animLevers.name.Contains("Lever"))
                {
                    mas_AnimLevers.Add(_animLevers);
                }
            }
        }
        foreach (Animator _lever in mas_AnimLevers)
        {
            if (_lever.name.Contains(_icecreamType.ToString()))
            {
                _lever.Play("Lever");
                break;
            }
        }
    }

    /// <summary>
    /// Each frame covers 5 times deltaTime of the remaining gap (about 8% at 60 fps), so the gap
    /// shrinks geometrically until it is 0.005 or less. The do-while always makes at least one
    /// step. Assigning a Vector2 sets z to 0, and _to.position is read each frame, so a moving
    /// target is followed. Stopping the coroutine early leaves isInMoveNow true until another move
    /// on that object completes.
    /// </summary>
    public IEnumerator MoveToCorrectPlace(Transform _from, Transform _to)
    {
        _from.GetComponent<DragGame_Child>().isInMoveNow = true;
        do
        {
            _from.position = Vector2.Lerp(_from.position, _to.position, Time.deltaTime * 5f);
            yield return new WaitForEndOfFrame();
        }
        while (Vector2.Distance(_from.position, _to.position) > 0.005f);
        _from.GetComponent<DragGame_Child>().isInMoveNow = false;
        yield break;
    }

    /// <summary>
    /// Same easing as MoveToCorrectPlace but toward the defaultPosition of objWithParams, with a
    /// looser 0.05 stop distance. The moving object is marked busyBack and not placed for the trip,
    /// gets its sorting order reset on arrival, and is destroyed then if needDestroy is set.
    /// </summary>
    public IEnumerator MoveBack(Transform _objectToMove, DragGame_Child objWithParams, bool needDestroy)
    {
        _objectToMove.GetComponent<DragGame_Child>().placed = false;
        _objectToMove.GetComponent<DragGame_Child>().busyBack = true;
        do
        {
            _objectToMove.transform.position = Vector2.Lerp(_objectToMove.transform.position, objWithParams.defaultPosition, Time.deltaTime * 5f);
            yield return new WaitForEndOfFrame();
        }
        while (Vector2.Distance(_objectToMove.transform.position, objWithParams.defaultPosition) > 0.05f);
        _objectToMove.GetComponent<DragGame_Child>().busyBack = false;
        _objectToMove.GetComponent<DragGame_Child>().ReturnDefault__OrderInLayer();
        if (needDestroy) { Destroy(_objectToMove.gameObject); }
        yield break;
    }

    /// <summary>
    /// Waits for the child's move to finish before restoring its sorting order, so it stays drawn
    /// on top while moving.
    /// </summary>
    private IEnumerator SetLayer(DragGame_Child _DragGame_Child)
    {
        yield return new WaitWhile(() => _DragGame_Child.isInMoveNow);

        _DragGame_Child.ReturnDefault__OrderInLayer();

        Debug.Log("Princess was resqued!");
        yield break;
    }

    public GameObject goCloud;
    public Animator animCloud;
    private Transform gocloud_base;
    private Transform CloudEntityPos;
    /// <summary>
    /// The cloud shows at most one entity at a time; CloudSetWantedEntity replaces it.
    /// </summary>
    private GameObject currentCloudEntity;

    /// <summary>
    /// Destroys the previous entity, creates the new one at CloudEntityPos, and parents it there.
    /// Its collider is turned off so taps pass to the real ingredients, and it is scaled evenly by
    /// its cloudScaleFactor. Order 61 puts it just above the cloud's 60 from InitLayers. The active
    /// check runs before goCloud is activated, so a cloud that was hidden keeps the entity hidden
    /// until CloudTimeToShowEntity.
    /// </summary>
    public void CloudSetWantedEntity(GameObject _goEntityResource)
    {
        if (currentCloudEntity)
        {
            Destroy(currentCloudEntity);
        }
        currentCloudEntity = Instantiate(_goEntityResource, CloudEntityPos.position, Quaternion.identity);
        if (!goCloud.activeInHierarchy)
        {
            currentCloudEntity.SetActive(false);
        }
        currentCloudEntity.GetComponent<BoxCollider2D>().enabled = false;
        currentCloudEntity.transform.parent = CloudEntityPos;
        float _f = currentCloudEntity.GetComponent<Scene12_Ingredient>().cloudScaleFactor;
        currentCloudEntity.transform.localScale = new Vector3(_f, _f, _f);
        StaticParams.SetLayer(currentCloudEntity.transform, "Default"); //для дила номер 2. иначе в фоне висит
        StaticParams.SetOrderInLayer(currentCloudEntity.transform, 61);

        goCloud.SetActive(true);
    }

    /// <summary>
    /// Reveals the entity that CloudSetWantedEntity may have hidden; it throws if no entity has
    /// been created yet.
    /// </summary>
    public void CloudTimeToShowEntity()
    {
        currentCloudEntity.SetActive(true);
    }

    /// <summary>
    /// Only plays the closing animation; the cloud object itself stays active.
    /// </summary>
    public void CloudHide()
    {
        animCloud.Play("cloud_finish");
    }

    /// <summary>
    /// True while any of the four family characters is still walking; Racoon_papa is not checked.
    /// </summary>
    private bool GroupWalkCheck()
    {
        return mamaController.WalkCheck() || papaController.WalkCheck() || pepaController.WalkCheck() || georgeController.WalkCheck();
    }


    /// <summary>
    /// Also serves as a running flag: non-null while the order speech plays, nulled by IeTalkOrder
    /// when it ends.
    /// </summary>
    private IEnumerator ieTalkOrder;
    private IEnumerator iePhraseSkipWaiter;

    /// <summary>
    /// For each stage it speaks an intro phrase key, then the phrase stored on the chosen
    /// ingredient, in the order ice cream, cone, syrup, decoration. Nulling ieTalkOrder at the end
    /// is what lets Game's waiting loop exit.
    /// </summary>
    private IEnumerator IeTalkOrder()
    {
        while (pepaController.TalkDelayed("hp-86", true))
        {
            yield return new WaitForEndOfFrame();
        }

        //фраза на мороженое
        while (pepaController.TalkDelayed(currentOrder.iceCream.phrase, true))
        {
            yield return new WaitForEndOfFrame();
        }

        //фразу на рожок
        while (pepaController.TalkDelayed("hp-91", true))
        {
            yield return new WaitForEndOfFrame();
        }

        while (pepaController.TalkDelayed(currentOrder.rojok.phrase, true))
        {
            yield return new WaitForEndOfFrame();
        }

        //фразу на сироп
        while (pepaController.TalkDelayed("hp-96", true))
        {
            yield return new WaitForEndOfFrame();
        }

        while (pepaController.TalkDelayed(currentOrder.syrup.phrase, true))
        {
            yield return new WaitForEndOfFrame();
        }

        //фразу на добавочку
        while (pepaController.TalkDelayed("hp-101", true))
        {
            yield return new WaitForEndOfFrame();
        }

        while (pepaController.TalkDelayed(currentOrder.finery.phrase, true))
        {
            yield return new WaitForEndOfFrame();
        }

        ieTalkOrder = null;
        yield break;
    }

    /// <summary>
    /// Loops while there is no click or no order speech, and exits on a frame that has both, then
    /// stops the speech.
    /// </summary>
    private IEnumerator IePhraseSkipWaiter()
    {
        while (!Input.GetMouseButtonDown(0) || ieTalkOrder == null)
        {
            yield return null;
        }
        StopCoroutine(ieTalkOrder);
    }
}
