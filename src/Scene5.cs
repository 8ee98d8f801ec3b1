/*
 * Runs one tour down a corridor of doors. Start shuffles the scene's door objects and the wanted
 * things, lines up the chosen doors in list_doorsQueue at fixed x steps, and starts the Process
 * coroutine. Process walks the group to each queued door in turn, then lets Update's SmallGame
 * handle the clicks: first on a door while gameGoing is set, then on the wanted item while
 * isSmallGamePig is set. Scene5_Door reports the end of its click reaction through the static
 * OnFinished event, which sets isDoorActionsEnded. Two hint coroutines, kept in ieHelper and
 * ieHelperThing, repeat until they are stopped or replaced, and after the last queued door the
 * scene celebrates and moves on to Scene6.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Scene5 : MonoBehaviour
{
    #region Static
    /// <summary>
    /// Set in Awake so Scene5_Door.Action can reach StopHelper.
    /// </summary>
    public static Scene5 instance;
    #endregion
    #region Links
    private PlayerController pepaController;
    private PlayerController georgeController;
    private PlayerController mamaController;
    private PlayerController papaController;
    private PlayerController pig_Controller;

    /// <summary>
    /// True while a click on a door is awaited. Process sets it before each door game, and
    /// SmallGame clears it on the first door hit.
    /// </summary>
    private bool gameGoing;
    /// <summary>
    /// Set through OnFinishAction when a door's reaction has finished. Process resets it at the
    /// start of each door and then waits on it.
    /// </summary>
    private bool isDoorActionsEnded;
    /// <summary>
    /// Number of ordinary doors played before the hippo door, so the queue ends up one longer than
    /// this. list_Scene5_PodnosParams needs at least this many entries, because Start indexes
    /// thingsOrder with the same counter.
    /// </summary>
    public int targetDoorsCountInScene = 5;
    /// <summary>
    /// Index of the current door in list_doorsQueue. The tour ends when it reaches
    /// targetDoorsCountInScene + 1.
    /// </summary>
    private int doorsPassed = 0;
    /// <summary>
    /// Queued door n, counted from 0, is placed at x = zeroDoorPos + n * prefabDoorSizeX. With the
    /// defaults 5 and 5, the ordinary doors stand at 5, 10, 15, 20 and 25, and the hippo door at
    /// 30.
    /// </summary>
    public float prefabDoorSizeX = 5f;
    public float zeroDoorPos = 5f;
    public List<Scene5_PodnosParams> list_Scene5_PodnosParams = new List<Scene5_PodnosParams>();
    /// <summary>
    /// Doors in play order; it is filled only in Start.
    /// </summary>
    private List<Scene5_Door> list_doorsQueue = new List<Scene5_Door>();

    //Points
    private Transform FollowPointPig;
    private Transform TelegaTargetPos;
    /// <summary>
    /// True while the player must click the wanted item. SmallGame clears it on the right item,
    /// which releases Process.
    /// </summary>
    private bool isSmallGamePig;
    private Animator animTelega_;
    #endregion






    #region Unity Callbacks
    private void Awake()
    {
        instance = this;
        //Links
        pepaController = GameObject.Find("Pepa").GetComponent<PlayerController>();
        georgeController = GameObject.Find("George").GetComponent<PlayerController>();
        mamaController = GameObject.Find("Hippo_mama").GetComponent<PlayerController>();
        papaController = GameObject.Find("Hippo_papa").GetComponent<PlayerController>();
        pig_Controller = GameObject.Find("Pig_papa").GetComponent<PlayerController>();
        FollowPointPig = GameObject.Find("FollowPointPig").transform;
        TelegaTargetPos = GameObject.Find("TelegaTargetPos").transform;

        animTelega_ = GameObject.Find("Telega_").GetComponent<Animator>();
        // The event is static, so every Scene5_Door in the scene reports here.
        Scene5_Door.OnFinished += OnFinishAction;


    }

    

    private void Start()
    {
        pig_Controller.animPlayer.SetBool("Push", true);
        // One generator feeds both shuffles; ordering by a random key gives a random permutation
        // of the indices.
        System.Random rand = new System.Random();

        //Шаффл скена
        int[] thingsOrder = Enumerable.Range(0, list_Scene5_PodnosParams.Count).OrderBy(n => rand.Next()).ToArray();


        Scene5_Door[] doors = FindObjectsOfType<Scene5_Door>();

        // Shuffled door indices. The inner loop scans the doors in this order, so which door lands
        // in each slot changes from run to run.
        int[] doorsOrder = Enumerable.Range(0, doors.Length).OrderBy(n => rand.Next()).ToArray();
        int gameRoomCurrentNumber = 0;
        // Each outer pass fills at most one slot. Passes below targetDoorsCountInScene take the
        // first unused non-hippo door, the pass equal to it takes the hippo door, and the first
        // pass after it moves every remaining unused non-hippo door away. Example with target 5
        // and eight doors, one of them a hippo: passes 0 to 4 queue five doors, pass 5 queues the
        // hippo, pass 6 parks the other two, and pass 7 finds nothing.
        for (int i2 = 0;i2 < doors.Length;i2++)
        {

            foreach (var randomOrderIndex in doorsOrder) {
                var thisDoor = doors[randomOrderIndex];
                // isUsed keeps a door from being taken twice across passes.
                if (thisDoor.isUsed) // дверь уже используется?
                {
                    continue;
                }
                

                    if (thisDoor.thisDoorType != DoorType.hippo && i2 < targetDoorsCountInScene)
                    {
                        //Шаг 1
                        //Дверь используется
                        thisDoor.isUsed = true;
                        //Дверь попадает в очередь на игру
                        thisDoor.SetRoomNumber(gameRoomCurrentNumber + 1);
                        list_doorsQueue.Add(thisDoor);

                        // Moving transform.root shifts the whole door prefab, and y is kept.
                        thisDoor.transform.root.transform.position = new Vector2(zeroDoorPos + (gameRoomCurrentNumber) * prefabDoorSizeX, thisDoor.transform.root.position.y);
                        gameRoomCurrentNumber++;
                        //Дверь получает нужную вещь
                        thisDoor.myWantedThing = list_Scene5_PodnosParams[thingsOrder[i2]];

                        // The break ends the scan, so this pass fills only one slot.
                        break;
                    }
                    else if (thisDoor.thisDoorType == DoorType.hippo && i2 == targetDoorsCountInScene)
                    {
                        //Шаг 1
                        //Дверь используется
                        thisDoor.isUsed = true;
                        //Дверь попадает в очередь на игру
                        thisDoor.SetRoomNumber(gameRoomCurrentNumber + 1);
                        list_doorsQueue.Add(thisDoor);

                        thisDoor.transform.root.transform.position = new Vector2(zeroDoorPos + (gameRoomCurrentNumber) * prefabDoorSizeX, thisDoor.transform.root.position.y);
                        gameRoomCurrentNumber++;

                        break;
                    }
                    else if (thisDoor.thisDoorType != DoorType.hippo && i2 > targetDoorsCountInScene)
                    {
                        //Шаг 3
                        //Убираем остальные двери на дальнюю позицию
                        thisDoor.isUsed = true;
                        // There is no break here, so one pass parks all leftovers at x =
                        // zeroDoorPos - 200 * prefabDoorSizeX, which is -995 with the defaults.
                        thisDoor.transform.root.transform.position = new Vector2(zeroDoorPos - (200f) * prefabDoorSizeX, thisDoor.transform.root.position.y);

                    }
                


            }
           
            
        }

        pepaController.animPlayer.Play("bag_idle_pEpa");
        georgeController.animPlayer.Play("bag_idle_george");
        mamaController.animPlayer.Play("bag_idle_mama");
        papaController.animPlayer.Play("bag_idle_papa");
        InitLayers();


        StartCoroutine(Process());
    }

    /// <summary>
    /// Sets the drawing order values of the five characters, from 20 for Hippo_papa up to 100 for
    /// Pig_papa.
    /// </summary>
    private void InitLayers()
    {

        StaticParams.SetOrderInLayer("Hippo_mama", 40);
        StaticParams.SetOrderInLayer("Hippo_papa", 20);
        StaticParams.SetOrderInLayer("Pepa", 80);
        StaticParams.SetOrderInLayer("George", 60);
        StaticParams.SetOrderInLayer("Pig_papa", 100);
    }

    private void Update()
    {

        // Clicks are polled every frame. SmallGame does nothing unless gameGoing or isSmallGamePig
        // is set.
        SmallGame();
    }


    /// <summary>
    /// Handler of Scene5_Door.OnFinished. It stores the flag that Process waits on after each door
    /// reaction.
    /// </summary>
    private void OnFinishAction(bool _true)
    {
        isDoorActionsEnded = _true;
        Debug.Log("Message");
    }
    #endregion


    #region Process
    
    /// <summary>
    /// Drives the scene: the intro, then one pass of the do-while per queued door, then the ending.
    /// The door loop relies on Start having filled list_doorsQueue with targetDoorsCountInScene + 1
    /// doors.
    /// </summary>
    private IEnumerator Process()
    {
        //Stop Telega anim
        animTelega_.enabled = false;


        //Start export Scene
        StartCoroutine(StaticParams.AutoFade());
        // Waits for the fade started on the previous line.
        yield return new WaitForSeconds(1.2f);

        CameraController.instance.AllowMove(true);
        CameraController.instance.SetScale(6f);
        CameraController.instance.SetSpeedMove(3f);
        CameraController.instance.SetTarget(FollowPointPig);

        // Talk is polled and the wait holds while it returns true, so the next line starts once
        // the pig's phrase is done.
        yield return new WaitWhile(()=> pig_Controller.Talk("m-12", true));
        while (pepaController.TalkDelayed("hp-23", true))
        {
            yield return new WaitForEndOfFrame();
        }

        do
        {

            // Reset for each door so that the wait below is for this door's own reaction.
            isDoorActionsEnded = false;
            //Start walking
            float dist = 100f;
            animTelega_.enabled = true;

            pepaController.WalkSetWalkAnimType(WalkAnimType.BagWalk);
            georgeController.WalkSetWalkAnimType(WalkAnimType.BagWalk);
            mamaController.WalkSetWalkAnimType(WalkAnimType.BagWalk);
            papaController.WalkSetWalkAnimType(WalkAnimType.BagWalk);

            papaController.Walk(dist);
            georgeController.Walk(dist);
            mamaController.Walk(dist);
            pepaController.Walk(dist);
            pig_Controller.Walk(dist);

            // Stops the group when Pepa's x reaches the current door's x. The camera target and
            // scale are set again every frame while walking.
            while (pepaController.transform.position.x < list_doorsQueue[doorsPassed].transform.position.x)
            {
                yield return new WaitForEndOfFrame();
                CameraController.instance.SetTarget(FollowPointPig);
                CameraController.instance.SetScale(6f);
            }

            //Stop walking
            papaController.WalkStop(WalkDirection.right);
            georgeController.WalkStop(WalkDirection.right);
            mamaController.WalkStop(WalkDirection.right);
            pepaController.WalkStop(WalkDirection.right);
            pig_Controller.WalkStop(WalkDirection.right);
            // The cart animation plays only while the group walks.
            animTelega_.enabled = false;

            //Game process
            gameGoing = true;
            // Starts the hint coroutine for this door; Scene5_Door.Action stops it when the door
            // is clicked.
            StartHelper(list_doorsQueue[doorsPassed]);
         
            
            // Held until SmallGame registers a door click.
            yield return new WaitWhile(() => gameGoing == true);
            
            yield return new WaitForSeconds(2f);
            // Then held until the door's OnFinished event arrives.
            yield return new WaitWhile(() => isDoorActionsEnded!=true);

            // The hippo and reserved doors only get a pig line. isSmallGamePig stays false for
            // them, so the wait after the branches passes at once. Any other door starts the item
            // game.
            if (list_doorsQueue[doorsPassed].thisDoorType == DoorType.hippo)
            {
                yield return new WaitWhile(()=> pig_Controller.Talk("m-22", true));
            }else if (list_doorsQueue[doorsPassed].thisDoorType == DoorType.reserved)
            {
                yield return new WaitWhile(() => pig_Controller.Talk("m-20", true));
            }
            else
            {
                CameraController.instance.SetTarget(TelegaTargetPos);
                CameraController.instance.SetScale(5.8f);

                isSmallGamePig = true;
                // Makes the wanted item replay its hint animation until StopHelperThing is called.
                StartHelperThing(list_doorsQueue[doorsPassed].myWantedThing.goSceneThing);
                yield return new WaitWhile(()=>pig_Controller.Talk("m-23", true));
                // The lambda reads doorsPassed, which does not change until after this wait.
                yield return new WaitWhile(() => pig_Controller.Talk(list_doorsQueue[doorsPassed].myWantedThing.phrase, true));
            }
            yield return new WaitWhile(() => isSmallGamePig == true);

            // Ends the item hint in every branch, including when SmallGame has already stopped it.
            StopHelperThing();
            doorsPassed++;
            // Re-arms the door hint for the next queued door while doorsPassed is below the
            // ordinary-door count. The hippo door gets its hint from the StartHelper call at the
            // top of the loop.
            if (doorsPassed < targetDoorsCountInScene)
            {
                StartHelper(list_doorsQueue[doorsPassed]); //По очередности НЕ НАЖАТЫХ ДВЕРЕЙ !!!
            }


        } while (doorsPassed != targetDoorsCountInScene + 1);
        // Stops the last door hint before the ending.
        StopHelper();

        
        StaticParams.PushEffectFireworks();
        StartCoroutine(JoyEffect(papaController));
        StartCoroutine(JoyEffect(pepaController));
        StartCoroutine(JoyEffect(mamaController));
        StartCoroutine(JoyEffect(georgeController));
        yield return new WaitForSeconds(2.5f);
        Debug.Log("Game ENDED!");
        // Hands over to Scene6.
        StartCoroutine(StaticParams.Photo("Scene5", "Scene6"));

    }




    /// <summary>
    /// Each character starts the joy animation after its own random delay of 0.01 to 0.5 seconds,
    /// so they do not all start at once.
    /// </summary>
    private IEnumerator JoyEffect(PlayerController _pc)
    {
        yield return new WaitForSeconds(Random.RandomRange(0.01f, 0.5f));
        _pc.animPlayer.SetBool("joy", true);
    }
    /// <summary>
    /// Both checks cast a zero-length ray at the cursor's world point, which finds the 2D collider
    /// under the mouse.
    /// </summary>
    private void SmallGame()
    {
        if (gameGoing && Input.GetMouseButtonDown(0))
        {
            RaycastHit2D hit2D = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit2D.collider != null)
            {
                // Any Scene5_Door collider counts, not only the current queued one. The flag is
                // cleared right away, so one click triggers one reaction.
                if (hit2D.collider.GetComponent<Scene5_Door>())
                {
                    SFX.Play("Кнопка нажималка");
                    hit2D.collider.GetComponent<Scene5_Door>().Action(pepaController);
                    gameGoing = false;
                }
            }
        }
        if (isSmallGamePig && Input.GetMouseButtonDown(0))
        {
            RaycastHit2D hit2D = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit2D.collider != null)
            {
                // The hit object's name must equal thingName of the current door's wanted item.
                if (hit2D.collider.name == list_doorsQueue[doorsPassed].myWantedThing.thingName)
                {
                    SFX.Play("Zvyk zaleta");
                    Debug.Log("CORRECT CHOICE");
                    StopHelperThing();
                    StartCoroutine(StaticParams.Say(pepaController, new string[] { "hp-13", "hp-14", "hp-15", "hp-21", "hp-41", "hp-42", "hp-43" },true));
                    // Moves the item onto this door's tray; see Scene5_Door.GetMyThing.
                    list_doorsQueue[doorsPassed].GetThing();

                    isSmallGamePig = false;

                }
                else
                {
                    // A wrong item only gets a comment from Pepa. isSmallGamePig stays set, so the
                    // player can try again.
                    StartCoroutine(StaticParams.Say(pepaController, new string[] { "hp-16", "hp-17", "hp-18" }, true));
                    
                }
            }
        }
    }


    /// <summary>
    /// Holds the running door hint so it can be stopped; StartHelper keeps only one running at a
    /// time.
    /// </summary>
    IEnumerator ieHelper;
    public void StopHelper()
    {
        if (ieHelper != null)
        {
            StopCoroutine(ieHelper);
        }
    }
    /// <summary>
    /// Replaces any running door hint with one for _nextDoor.
    /// </summary>
    private void StartHelper(Scene5_Door _nextDoor)
    {
        if (ieHelper != null)
        {
            StopCoroutine(ieHelper);
        }
        ieHelper = Helper(_nextDoor);
        StartCoroutine(ieHelper);

    }

    /// <summary>
    /// Repeats every ten seconds while the door has not been clicked: wait 5 s, have Pepa say
    /// hp-24, wait 5 s, then call MakeHelperEffect. The flag is also checked after the first wait,
    /// so a click in between skips the phrase.
    /// </summary>
    private IEnumerator Helper(Scene5_Door _nextDoor)
    {
        yield return new WaitForEndOfFrame();
        while (!_nextDoor.isClichOnDoorDone)
        {
            if (_nextDoor.isClichOnDoorDone)
            {
                break;
            }
            yield return new WaitForSeconds(5f);
            Debug.Log("Helper");
            if (_nextDoor.isClichOnDoorDone)
            {
                break;
            }

            StartCoroutine(Say(pepaController, "hp-24"));
            yield return new WaitForSeconds(5f);
            _nextDoor.MakeHelperEffect();

        }
    }
    //////////////
     
    IEnumerator ieHelperThing;
    public void StopHelperThing()
    {
        if (ieHelperThing != null)
        {
            StopCoroutine(ieHelperThing);
        }
    }
    /// <summary>
    /// Same pattern as StartHelper, applied to the item hint kept in ieHelperThing.
    /// </summary>
    private void StartHelperThing(GameObject _thing)
    {
        if (ieHelperThing != null)
        {
            StopCoroutine(ieHelperThing);
        }
        ieHelperThing = HelperThing(_thing);
        StartCoroutine(ieHelperThing);
    }

    /// <summary>
    /// Replays the item's ThingsHelper animation every 5 seconds. It never ends by itself and
    /// relies on StopHelperThing.
    /// </summary>
    private IEnumerator HelperThing(GameObject _thing)
    {
        yield return new WaitForEndOfFrame();
        while (true)
        {
            _thing.GetComponent<Animator>().Play("ThingsHelper");
            yield return new WaitForSeconds(5f);
           
            _thing.GetComponent<Animator>().Play("ThingsHelper");
            yield return new WaitForSeconds(5f);

        }
    }

    /// <summary>
    /// Stops running sound effects first, then holds while TalkDelayed reports the phrase as still
    /// playing.
    /// </summary>
    private IEnumerator Say(PlayerController _pepa, string _phrase)
    {
        SoundEffectsController.StopAll();
        while (_pepa.TalkDelayed(_phrase))
        {
            yield return new WaitForEndOfFrame();
        }
    }


    #endregion
    #region Links Callbacks

    /// <summary>
    /// Picks a phrase by the one-based number of the current door, so doorsPassed 0 selects case 1.
    /// Every case returns the same literal.
    /// </summary>
    private string GetPhraseDoor()
    {
        switch (doorsPassed+1)
        {
            case 1:
                return "";
            case 2:
                return "";
            case 3:
                return "";
            case 4:
                return "";
            case 5:
                return "";
            case 6:
                return "";
            case 7:
                return "";
            default:
                return "";
        }
    }

    #endregion
}
