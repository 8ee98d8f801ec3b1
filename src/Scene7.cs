/*
 * Runs a scene of four drag rounds, one per character in a fixed order, and then plays an ending
 * sequence and moves on to the next scene. Process drives the whole scene. It starts one SmallGame
 * coroutine per character and polls the shared busy flag every half second before starting the
 * next. Each round sets currentActivePlayer, shows that player's wanted entities and runs the base
 * DragGame until its game flag clears. The overrides route drop checks and placements to
 * currentActivePlayer. The drop and helper events from the base class are handled here to play
 * sounds and speech.
 */
using System.Collections;
using UnityEngine;

public class Scene7 : DragGame {

    /// <summary>
    /// Set in Awake, so the last Scene7 to wake is the one other code reaches through this field.
    /// </summary>
    public static Scene7 instance;
    public bool debug;
    PlayerController pepaController;
    PlayerController georgeController;
    PlayerController mamaController;
    PlayerController papaController;
    /// <summary>
    /// Update reads this every frame to choose between the hard and easy update paths; Start resets
    /// it to false.
    /// </summary>
    bool controlIsHard = false;
    /// <summary>
    /// The player that drop checks and correct placements are sent to; each SmallGame round sets it
    /// as soon as the round starts.
    /// </summary>
    public PlayerController currentActivePlayer;
    /// <summary>
    /// Set true at the start of SmallGame and false only after the character has walked away and
    /// waited one more second; Process polls it so that the rounds never overlap.
    /// </summary>
    public bool busy;
    /// <summary>
    /// Holds the running HelperClothe coroutine so that a new run can stop the old one before
    /// replacing it.
    /// </summary>
    IEnumerator ieHelper = null;

    private void Awake() {
        instance=this;

        // GameObject.Find returns null for a missing name, and GetComponent would then throw, so
        // the scene must contain objects with these four exact names.
        pepaController=GameObject.Find("Pepa").GetComponent<PlayerController>();
        georgeController=GameObject.Find("George").GetComponent<PlayerController>();
        mamaController=GameObject.Find("Hippo_mama").GetComponent<PlayerController>();
        papaController=GameObject.Find("Hippo_papa").GetComponent<PlayerController>();

        InitLayers();
    }

    private void Start() {
        controlIsHard=false;
        StartCoroutine(Process());
        // Passes 10 to the base class's helper delay before any round starts.
        OverrideHelperDelay(10);

        // Aspect is width over height. 16:9 is about 1.78 and passes the first test, 3:2 is
        // exactly 1.5, and 4:3 is about 1.33, so only narrower screens reach the else branch,
        // which unlocks camera movement and sets scale 6.5.
        if (Camera.main.aspect>=1.7f) { // 16:9
            Debug.Log("16:9");
        } else if (Camera.main.aspect>=1.5f) { // 3:2
            Debug.Log("3:2");
        } else { // 4:3
            Debug.Log("4:3");
            CameraController.instance.moveAllowed=true;
            CameraController.instance.SetScale(6.5f);
        }
    }

    private void OnEnable() {
        // OnGameFinished takes the parameterless EDropCorrect overload and OnDropCorrect takes the
        // two-argument one; overload resolution picks the overload from each event's delegate
        // type.
        OnGameFinished+=EDropCorrect;
        OnDropCorrect+=EDropCorrect;
        OnDropWrong+=EDropWrong;
        OnHelperFirst+=DragGame_OnHelperFirst;
        OnHelperSecond+=DragGame_OnHelperSecond;
        OnDropWrongNoPar+=DragGame_OnDropWrongNoPar;
    }

    /// <summary>
    /// Removes exactly the handlers OnEnable added, so a disabled scene object keeps no
    /// subscriptions on the base events.
    /// </summary>
    private void OnDisable() {
        OnGameFinished-=EDropCorrect;
        OnDropCorrect-=EDropCorrect;
        OnDropWrong-=EDropWrong;
        OnHelperFirst-=DragGame_OnHelperFirst;
        OnHelperSecond-=DragGame_OnHelperSecond;
        OnDropWrongNoPar-=DragGame_OnDropWrongNoPar;
    }

    private void DragGame_OnDropWrongNoPar() {
        StartCoroutine(StaticParams.Say(pepaController,new string[] { "hp-38","hp-39","hp-40","hp-48","hp-49","hp-50","hp-51" },true));
    }

    void InitLayers() {
        // Sorting order values where higher draws in front: Pepa 80, George 60, mama 40, papa 20.
        StaticParams.SetOrderInLayer("Hippo_papa",20);
        StaticParams.SetOrderInLayer("Hippo_mama",40);
        StaticParams.SetOrderInLayer("Pepa",80);
        StaticParams.SetOrderInLayer("George",60);
    }

    private void Update() {
        if (controlIsHard)
            UpdateHard();
        else
            UpdateEasy();

        // The C key resets Pepa's wanted set. It clears her list and un-reserves every entity
        // before SetWantedEntities runs, then picks her next entity and refreshes her cloud.
        if (Input.GetKeyDown(KeyCode.C)) {
            Debug.Log("KeyCode.C");
            pepaController.GetComponent<EntityPlayer>().list_MyWantedEntities.Clear();

            foreach (Entity item in EntityController.instance.list_allEntities) {
                item.reserved=false;
            }

            EntityController.instance.SetWantedEntities();
            pepaController.GetComponent<EntityPlayer>().SetNextEntity();
            EntityController.instance.CloudSetWantedEntity(pepaController);
        }
    }

    void EDropCorrect() {
    }

    /// <summary>
    /// Turns off the bloom that SmallGame turned on for each wanted entity, so a placed item stops
    /// being highlighted.
    /// </summary>
    void EDropCorrect(DragGame_Child element,DragGame_Parent parent) {
        SFX.Play("Zvyk zaleta",1);
        StartCoroutine(StaticParams.Say(pepaController,new string[] { "hp-41","hp-42","hp-43","hp-44","hp-45","hp-46","hp-47" },true));
        element.GetComponent<Entity>().TurnOFFBloom();
    }

    void EDropWrong(DragGame_Child element,DragGame_Parent parent) {
        Debug.Log("DropWrong");
        StartCoroutine(StaticParams.Say(pepaController,new string[] { "hp-38","hp-39","hp-40","hp-48","hp-49","hp-50","hp-51" },true));
    }

    private void DragGame_OnHelperSecond() {
        StartCoroutine(StaticParams.Say(pepaController,"hp-53",true));
    }

    private void DragGame_OnHelperFirst() {
        StartCoroutine(StaticParams.Say(pepaController,"hp-52",true));
    }

    /// <summary>
    /// Waits 1.2 s, then keeps yielding frames while TalkDelayed returns true, before the first
    /// round starts.
    /// </summary>
    IEnumerator Process() {
        yield return new WaitForSeconds(1.2f);
        while (pepaController.TalkDelayed("hp-36",true))
            yield return new WaitForEndOfFrame();

        // Small Games with parents
        StartCoroutine(SmallGame(pepaController,"AwayPoint_pepa"));
        while (busy)
            yield return new WaitForSeconds(0.5f);
        StartCoroutine(SmallGame(georgeController,"AwayPoint_george"));
        while (busy)
            yield return new WaitForSeconds(0.5f);
        StartCoroutine(SmallGame(mamaController,"AwayPoint_mama"));
        while (busy)
            yield return new WaitForSeconds(0.5f);
        StartCoroutine(SmallGame(papaController,"AwayPoint_papa"));
        while (busy)
            yield return new WaitForSeconds(0.5f);


        // Выходят из комнаты
        StopHelper();
        papaController.Walk("AwayPoint_papa (1)");
        pepaController.Walk("AwayPoint_pepa (1)");
        mamaController.Walk("AwayPoint_mama (1)");
        georgeController.Walk("AwayPoint_george (1)");
        // Resumes only when GroupWalkCheck is false, that is, when none of the four characters is
        // still walking.
        yield return new WaitWhile(() => GroupWalkCheck());

        //Радуются
        StartCoroutine(JoyEffect(papaController));
        StartCoroutine(JoyEffect(pepaController));
        StartCoroutine(JoyEffect(mamaController));
        StartCoroutine(JoyEffect(georgeController));
        StaticParams.PushEffectFireworks();

        // finita
        Debug.Log("END");
        while (pepaController.TalkDelayed("hp-54",true))
            yield return new WaitForEndOfFrame();
        // Waits 2.3 s in total after the final line before the photo transition to Scene8 starts.
        yield return new WaitForSeconds(2f);
        yield return new WaitForSeconds(.3f);
        StartCoroutine(StaticParams.Photo("Scene6","Scene8"));
        yield break;
    }

    IEnumerator JoyEffect(PlayerController _pc) {
        // The random 0.01–0.5 s delay staggers the four joy animations so they do not start on the
        // same frame.
        yield return new WaitForSeconds(Random.RandomRange(.01f,.5f));
        _pc.animPlayer.SetBool("joy",true);
        yield break;
    }

    /// <summary>
    /// Runs one round: walk to WayPoint_1, speech, show the wanted entities, play the drag game,
    /// play joy, walk to the given away point, turn around, then clear busy. Every step waits for
    /// the one before it.
    /// </summary>
    IEnumerator SmallGame(PlayerController _PlayerController,string _wayAway) {
        currentActivePlayer=_PlayerController;
        busy=true;
        _PlayerController.Walk("WayPoint_1");
        StopHelper();
        while (_PlayerController.WalkCheck())
            yield return new WaitForEndOfFrame();
        while (pepaController.TalkDelayed("hp-37",true))
            yield return new WaitForEndOfFrame();
        _PlayerController.GetComponent<EntityPlayer>().SetNextEntity();

        // PlaceWanted
        _PlayerController.GetComponent<EntityPlayer>().SetCloud();
        EntityController.instance.CloudSetWantedEntity(_PlayerController);

        foreach (Entity item in currentActivePlayer.GetComponent<EntityPlayer>().list_MyWantedEntities) {
            Debug.Log(item.name);
            item.TurnONBloom();
        }

        // The level parameters go to the base class before StartGame; the round then polls game
        // every 0.5 s until the drag game ends.
        OverrideLevelParams(2,false,string.Empty,_PlayerController);
        StartGame();
        while (game)
            yield return new WaitForSeconds(.5f);
        _PlayerController.animPlayer.Play("joy");
        yield return new WaitForSeconds(1.5f);
        EntityController.instance.CloudHide();
        _PlayerController.Walk(_wayAway);
        while (_PlayerController.WalkCheck())
            yield return new WaitForEndOfFrame();
        // Called after the character reaches its away point, so it stops walking facing the
        // inverse direction.
        _PlayerController.WalkStop(WalkDirection.inverse);
        yield return new WaitForSeconds(1);
        busy=false;
        yield break;
    }

    /// <summary>
    /// Returns a dragged item to the ClothPos sibling under its parent. placed is false and
    /// busyBack is true while it moves, and both change before the first yield.
    /// </summary>
    public override IEnumerator MoveBack(Transform _objectToMove) {
        _objectToMove.GetComponent<DragGame_Child>().placed=false;
        _objectToMove.GetComponent<DragGame_Child>().busyBack=true;
        Transform defaultPos = _objectToMove.GetComponent<DragGame_Child>().transform.parent.transform.Find("ClothPos");
        do {
            // Each frame covers deltaTime*5 of the remaining gap; at 60 fps that is about 8%, so
            // the motion slows as it nears the target. The Vector2 result is assigned to a Vector3
            // position, which sets z to 0.
            _objectToMove.transform.position=Vector2.Lerp(_objectToMove.transform.position,defaultPos.position,Time.deltaTime * 5);
            yield return new WaitForEndOfFrame();
        } while (Vector2.Distance(_objectToMove.transform.position,defaultPos.position)>.05f);
        _objectToMove.GetComponent<DragGame_Child>().busyBack=false;
        _objectToMove.GetComponent<DragGame_Child>().ReturnDefault__OrderInLayer();
        _objectToMove.GetComponent<DragGame_Child>().ReturnDefault__SortingLayer();
        yield break;
    }

    public override IEnumerator MoveToCorrectPlace(Transform _from,Transform _to) {
        // Waits one frame before restoring the sort order and layer and handing the entity to the
        // active player.
        yield return new WaitForEndOfFrame();
        _from.GetComponent<DragGame_Child>().ReturnDefault__OrderInLayer();
        _from.GetComponent<DragGame_Child>().ReturnDefault__SortingLayer();
        currentActivePlayer.GetComponent<EntityPlayer>().PlaceCorrectEntity(_from.GetComponent<Entity>());
    }

    public override bool CheckIsDropCorrect(DragGame_Parent hit2,Transform hit) {
        // Unity objects test false when null or destroyed, and && short-circuits, so the active
        // player is asked only when both hits exist and hit carries a DragGame_Child.
        return hit2&&hit&&hit.GetComponent<DragGame_Child>()&&currentActivePlayer.GetComponent<EntityPlayer>().CheckAmIWanThisEntity(hit.GetComponent<Entity>());
    }

    // Helper
    bool GroupWalkCheck() {
        return
             mamaController.WalkCheck()||
             papaController.WalkCheck()||
             pepaController.WalkCheck()||
             georgeController.WalkCheck();
    }

    void RunHelperClothes(PlayerController _pc) {
        if (ieHelper!=null)
            StopCoroutine(ieHelper);
        ieHelper=HelperClothe(_pc);
        StartCoroutine(ieHelper);
    }

    void StopHelperClothes(PlayerController _pc) {
        if (ieHelper!=null)
            StopCoroutine(ieHelper);
    }

    IEnumerator HelperClothe(PlayerController _pc) {
        while (game)
            yield return new WaitForSeconds(1);
    }
}
