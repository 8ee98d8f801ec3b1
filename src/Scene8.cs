/*
 * Runs a scene in which the characters walk right past an endless row of food tables while the
 * player taps food onto a tray. Process plays an intro, waits for the difficulty choice (watching
 * a video or completing a purchase counts as easy), then shows the menu book. MenuCloseEvent
 * starts play, and Update then handles taps on food, the tray and Close, switching
 * currentGameState and stopping or resuming walking. UpdateTableChecker spawns tables ahead of
 * Pepa and destroys those far behind; Getter lets George take a food on his own. The tray's
 * task-completed event sets isGameEnded, which lets Process finish with speech, joy and a photo
 * transition to Scene9.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using OBTAVEL.IAP;

public class Scene8 : MonoBehaviour {
    public Scene8_GameState currentGameState;
    public static Scene8 instance;
    PlayerController pepaController;
    PlayerController georgeController;
    PlayerController mamaController;
    PlayerController papaController;

    Scene8_Podnos podnos;
    Scene8_FoodTable foodTable;
    /// <summary>
    /// The product id and type that OnPurchaseSucceded compares against an incoming purchase.
    /// </summary>
    public OBTAVEL.IAP.Products product=OBTAVEL.IAP.Products.SKU_ADMOB;

    public List<GameObject> list_FoodSource = new List<GameObject>();
    /// <summary>
    /// A shuffled copy of list_FoodSource built in Start; IteratorNum cycles through it to stock
    /// each table with food.
    /// </summary>
    public List<Scene8_Food> list_RandomFoodSource = new List<Scene8_Food>();
    List<GameObject> list_Tables = new List<GameObject>();
    List<Scene8_Food> list_AllFoodOnScene = new List<Scene8_Food>();
    /// <summary>
    /// The x gap between spawned tables; lastXpos holds the x of the most recent table and starts
    /// at 16.61.
    /// </summary>
    float distanceX = 18.7f;
    /// <summary>
    /// Incremented before each read, so the first index served is 2, not 0 or 1.
    /// </summary>
    int iteratorCounter = 1;
    public GameObject goEelementsSource;
    float lastXpos;
    public Animator Telega;
    /// <summary>
    /// True from MenuCloseEvent until the tray task completes; it gates tap input, the camera
    /// follow in LateUpdate and Getter.
    /// </summary>
    bool game;
    Transform hit;
    bool isGameEnded;
    IEnumerator ieHelper;
    bool isChoiceDone;
    /// <summary>
    /// Set to the easy choice: true makes Getter take food the tray wants, and false makes it take
    /// food the tray does not want.
    /// </summary>
    bool isGetterGetWanted=true;

    IEnumerator ieDifficultyPhrase;

    void Awake() {
        instance=this;
        pepaController=GameObject.Find("Peppa").GetComponent<PlayerController>();
        georgeController=GameObject.Find("George").GetComponent<PlayerController>();
        mamaController=GameObject.Find("Hippo_mama").GetComponent<PlayerController>();
        papaController=GameObject.Find("Hippo_papa").GetComponent<PlayerController>();
        podnos=FindObjectOfType<Scene8_Podnos>();
        foodTable=(Scene8_FoodTable)Helpers.Find("FoodTable",typeof(Scene8_FoodTable));
        Telega=GameObject.Find("Telega_").GetComponent<Animator>();
        // The Telega animator stays off until All_Walk enables it and goes off again in All_Stop.
        Telega.enabled=false;
        lastXpos=16.61f;
    }

    void OnEnable() {
        Scene8_Podnos.OnPodnosFull+=PodnosFull;
        Scene8_Podnos.OnPodnosTaskCompleted+=Scene8_Podnos_OnPodnosTaskCompleted;
        Scene8_Podnos.OnPodnosFoodPlaced_CorrectFood+=Scene8_Podnos_OnPodnosFoodPlaced_CorrectFood;
        Scene8_Podnos.OnPodnosFoodPlaced_WrongFood+=Scene8_Podnos_OnPodnosFoodPlaced_WrongFood;
        Scene8_DifficultyPanel.OnDifficultySelect+=Scene8_DifficultyPanel_OnDifficultySelect;
        BillingManagerBase.OnPurchaseSucceded+=OnPurchaseSucceded;
    }

    void OnDisable() {
        Scene8_Podnos.OnPodnosFull-=PodnosFull;
        Scene8_Podnos.OnPodnosTaskCompleted-=Scene8_Podnos_OnPodnosTaskCompleted;
        Scene8_Podnos.OnPodnosFoodPlaced_CorrectFood-=Scene8_Podnos_OnPodnosFoodPlaced_CorrectFood;
        Scene8_Podnos.OnPodnosFoodPlaced_WrongFood-=Scene8_Podnos_OnPodnosFoodPlaced_WrongFood;
        Scene8_DifficultyPanel.OnDifficultySelect-=Scene8_DifficultyPanel_OnDifficultySelect;
        BillingManagerBase.OnPurchaseSucceded-=OnPurchaseSucceded;
    }

    /// <summary>
    /// Easy waits for the video callback before calling ChoiceDone; hard calls it at once.
    /// </summary>
    void Scene8_DifficultyPanel_OnDifficultySelect(bool isEasy) {
        if (isEasy) {
            bool isEasyDone = true;
            if (isEasyDone) {
                CytarenSdk.PlayVideo(()=> {
                    ChoiceDone(isEasy);
                });

            }
        } else {
            ChoiceDone(isEasy);
        }
    }

    void OnPurchaseSucceded(ProductProperties productProperties) {
        // Only a non-consumable purchase of the configured product counts. It stores isPurchased=1
        // and selects easy mode without a video.
        if (productProperties.product==product.ToString()&&productProperties.type==ProductType.NonConsumable) {
            PlayerPrefs.SetInt("isPurchased",1);
            ChoiceDone(true);
        }
    }

    /// <summary>
    /// Sets the Getter mode, releases the wait in IeDifficultySelect, and stops the difficulty
    /// phrase coroutine and every playing sound.
    /// </summary>
    void ChoiceDone(bool isEasy) {
        isGetterGetWanted=isEasy;
        isChoiceDone=true;
        if (ieDifficultyPhrase!=null)
            StopCoroutine(ieDifficultyPhrase);
        SoundEffectsController.StopAll();
    }

    void Scene8_Podnos_OnPodnosFoodPlaced_WrongFood() {
        StartCoroutine(StaticParams.Say(pepaController,new string[] { "hp-17","hp-18","hp-38","hp-39","hp-40" },true));
    }

    void Scene8_Podnos_OnPodnosFoodPlaced_CorrectFood() {
        StartCoroutine(StaticParams.Say(pepaController,new string[] { "hp-15","hp-19","hp-21","hp-41","hp-42","hp-43" },true));
    }

    /// <summary>
    /// Ends play: clears game, sets state none so that taps and Getter stop, halts walking, and
    /// sets isGameEnded, which Process is polling.
    /// </summary>
    private void Scene8_Podnos_OnPodnosTaskCompleted() {
        Debug.Log("END");
        game=false;
        currentGameState=Scene8_GameState.none;
        All_Stop();
        isGameEnded=true;
    }

    /// <summary>
    /// Shows the panel, starts the spoken prompt, and checks every frame until ChoiceDone sets
    /// isChoiceDone, then hides the panel.
    /// </summary>
    IEnumerator IeDifficultySelect() {
        Scene8_DifficultyPanel.instance.Show(true);
        ieDifficultyPhrase=IeDifficultyPhrase();
        StartCoroutine(ieDifficultyPhrase);
        while (!isChoiceDone)
            yield return null;
        Scene8_DifficultyPanel.instance.Show(false);
        yield break;
    }

    /// <summary>
    /// Plays the two prompt clips one after the other. Each play is followed by a one-frame yield
    /// and then a frame loop on the clip's end check before the next play.
    /// </summary>
    IEnumerator IeDifficultyPhrase() {
        int hash = SoundEffectsController.Play_By_Name("mp_add_1");
        yield return null;
        while (SoundEffectsController.IsThisClipEnded(hash)) {
            yield return null;
        }
        hash=SoundEffectsController.Play_By_Name("mp_add_2");
        yield return null;
        while (SoundEffectsController.IsThisClipEnded(hash)) {
            yield return null;
        }
    }

    /// <summary>
    /// Process is started first, but its first yield is a 1.2 s wait, so the rest of Start,
    /// including the shuffle and table stocking, runs before Process continues.
    /// </summary>
    void Start() {
        StartCoroutine(Process());
        RandomizeFood();

        foreach (Scene8_Table item in FindObjectsOfType<Scene8_Table>()) {
            // Each table already in the scene gets three foods taken in turn from the shuffled
            // list.
            item.GetComponent<Scene8_Table>().InstantiateFood(
            list_RandomFoodSource[IteratorNum()].gameObject,
            list_RandomFoodSource[IteratorNum()].gameObject,
            list_RandomFoodSource[IteratorNum()].gameObject);
            list_Tables.Add(item.gameObject);
        }


        pepaController.walkSpeed=2.5f;
        georgeController.walkSpeed=2.5f;
        mamaController.walkSpeed=2.5f;
        papaController.walkSpeed=2.5f;
        // Sets papa's Push animation and the SpecRun walk type for Pepa and George before any
        // walking starts.
        papaController.animPlayer.SetBool("Push",true);
        pepaController.WalkSetWalkAnimType(WalkAnimType.SpecRun);
        georgeController.WalkSetWalkAnimType(WalkAnimType.SpecRun);


        StartCoroutine(UpdateTableChecker());

        InitLayers();

        papaController.GetComponent<EntityPlayer>().LoadPlayerEntity(true,true,false);
        pepaController.GetComponent<EntityPlayer>().LoadPlayerEntity(true,true,true);
        mamaController.GetComponent<EntityPlayer>().LoadPlayerEntity(true,true,true);
        georgeController.GetComponent<EntityPlayer>().LoadPlayerEntity(true,true,true);

        // Only George is auto-collecting food.
        StartCoroutine(Getter(georgeController));
    }

    void InitLayers() {
        StaticParams.SetOrderInLayer("Hippo_papa",40);
        StaticParams.SetOrderInLayer("Hippo_mama",20);
        StaticParams.SetOrderInLayer("Peppa",80);
        StaticParams.SetOrderInLayer("George",60);
        StaticParams.SetLayer("Food_Menu_book","up2");
    }

    /// <summary>
    /// Shuffles by ordering the indices on random keys. For example, 4 sources might give
    /// [2,0,3,1], and the matching Scene8_Food components are appended in that order.
    /// </summary>
    void RandomizeFood() {
        System.Random rand = new System.Random();
        int[] arr = Enumerable.Range(0,list_FoodSource.Count).OrderBy(n => rand.Next()).ToArray();

        for (int i = 0; i<arr.Length; i++) {
            list_RandomFoodSource.Add(list_FoodSource[arr[i]].GetComponent<Scene8_Food>());
        }
    }

    void Update() {
        if (game) {

            if (Input.GetMouseButtonDown(0)) {
                // A raycast with zero direction only hits colliders at the tapped point, so hit is
                // whatever lies under the cursor.
                hit=Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero).transform;
                if (hit) {

                    if (hit.GetComponent<Scene8_Food>()) {
                        // Every relevant tap restarts the 7-second hint timer.
                        ReloadHelper();
                        // A table food can go onto the tray only while walking, and a tray food
                        // can be removed only while the tray view is open.
                        if (hit.GetComponent<Scene8_Food>().currentState==FoodState.onStol&&currentGameState==Scene8_GameState.inGame)
                            podnos.PlaceFood(hit.GetComponent<Scene8_Food>());
                        else if (hit.GetComponent<Scene8_Food>().currentState==FoodState.onTablica&&currentGameState==Scene8_GameState.onPodnos)
                            podnos.RemoveFood(hit.GetComponent<Scene8_Food>());
                    } else if (hit.GetComponent<Scene8_Podnos>()) {
                        ReloadHelper();
                        foodTable.gameObject.SetActive(true);
                        foodTable.OpenTable();
                        currentGameState=Scene8_GameState.onPodnos;
                        All_Stop();
                    } else if (hit.name=="Close") {
                        ReloadHelper();
                        foodTable.CloseTable();
                        currentGameState=Scene8_GameState.inGame;
                        All_Walk();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Once a second it does three jobs: spawns a table when the last one is less than 10 units
    /// ahead of Pepa, destroys a table more than 30 units behind her, and purges destroyed food
    /// entries.
    /// </summary>
    IEnumerator UpdateTableChecker() {
        while (true) {

            // For example, with Pepa at x=10 and lastXpos 16.61 the gap is 6.61, so a table spawns
            // at 35.31; the next gap is 25.31, so at most one table spawns per tick.
            if (lastXpos-pepaController.transform.position.x<10)
                InstantiateTable();

            foreach (GameObject item in list_Tables) {
                if (pepaController.transform.position.x-30>item.transform.position.x) {
                    list_Tables.Remove(item);
                    Destroy(item);
                    // Changing a List inside its foreach throws on the next step, so only one
                    // table is removed per tick and the loop breaks right after the removal.
                    break;
                }
            }

            // Counts the destroyed entries first and then removes one per fresh pass, which avoids
            // changing the list while enumerating it.
            int counter = 0;
            foreach (Scene8_Food item in list_AllFoodOnScene) {
                if (!item)
                    counter++;
            }
            for (int i = 0; i<counter; i++) {
                foreach (Scene8_Food item in list_AllFoodOnScene) {
                    if (!item) {
                        list_AllFoodOnScene.Remove(item);
                        break;
                    }
                }
            }
            yield return new WaitForSeconds(1);
        }
    }

    void InstantiateTable() {
        GameObject temp = Instantiate(goEelementsSource,
        TablePos(),
        Quaternion.identity);
        // The new table is stocked with three foods from the shuffled list, the same way as the
        // starting tables.
        temp.GetComponent<Scene8_Table>().InstantiateFood(
        list_RandomFoodSource[IteratorNum()].gameObject,
        list_RandomFoodSource[IteratorNum()].gameObject,
        list_RandomFoodSource[IteratorNum()].gameObject);

        list_Tables.Add(temp);
    }

    Vector3 TablePos() {
        // Advances lastXpos by 18.7 so the next table is one gap further right; y and z are 0.
        lastXpos=lastXpos+distanceX;
        return new Vector3(lastXpos,0,0);
    }

    int IteratorNum() {
        iteratorCounter++;
        // Wraps after the last index. With 5 foods and the counter starting at 1, the calls return
        // 2, 3, 4, 0, 1, 2 and so on. The list must not be empty for the returned index to be
        // valid.
        if (iteratorCounter>list_RandomFoodSource.Count-1) {
            iteratorCounter=0;
        }
        return iteratorCounter;
    }

    private void LateUpdate() {
        if (game) {
            // Eases this object's x toward George's by a factor of 2*deltaTime per frame, keeping
            // its y and z; this happens only while game is true.
            transform.position=Vector3.Lerp(transform.position,new Vector3(georgeController.transform.position.x,transform.position.y,transform.position.z),Time.deltaTime * 2);
        }
    }

    IEnumerator Process() {
        yield return new WaitForSeconds(1.2f);
        while (pepaController.TalkDelayed("hp-55",true))
            yield return new WaitForEndOfFrame();

        // yield return on StartCoroutine suspends Process until the difficulty coroutine finishes.
        yield return StartCoroutine(IeDifficultySelect());
        // Choose difficulty
        SFX.Play("открывает книги, дает деньги",1);
        Helpers.Find("Food_Menu_book").SetActive(true);

        // Speech
        yield return new WaitForSeconds(1);
        while (pepaController.TalkDelayed("hp-56"))
            yield return new WaitForEndOfFrame();

        // Starts the hint loop before play begins; MenuCloseEvent, called with the menu object,
        // then starts the game.
        ReloadHelper();

        // Polls every 0.5 s for the tray task-completed handler to set isGameEnded.
        while (!isGameEnded)
            yield return new WaitForSeconds(.5f);


        while (pepaController.TalkDelayed("hp-62"))
            yield return new WaitForEndOfFrame();
        while (pepaController.TalkDelayed("hp-63"))
            yield return new WaitForEndOfFrame();

        // радостные прыжки
        while (pepaController.TalkDelayed("hp-64"))
            yield return new WaitForEndOfFrame();
        StartCoroutine(JoyEffect(papaController));
        StartCoroutine(JoyEffect(pepaController));
        StartCoroutine(JoyEffect(mamaController));
        StartCoroutine(JoyEffect(georgeController));
        StaticParams.PushEffectFireworks();
        // finita
        yield return new WaitForSeconds(2.5f);
        // The photo transition receives Scene8 and Scene9 after a 2.5 s pause for the joy effects
        // and fireworks.
        StartCoroutine(StaticParams.Photo("Scene8","Scene9"));
        yield break;
    }

    IEnumerator JoyEffect(PlayerController _pc) {
        yield return new WaitForSeconds(Random.RandomRange(.01f,.5f));
        _pc.animPlayer.SetBool("joy",true);
        yield break;
    }

    /// <summary>
    /// Starts all four walking with an argument of 10000 and enables the Telega animator; All_Stop
    /// undoes both.
    /// </summary>
    void All_Walk() {
        pepaController.Walk(10000f);
        georgeController.Walk(10000f);
        mamaController.Walk(10000f);
        papaController.Walk(10000f);
        Telega.enabled=true;
    }

    void All_Stop() {
        pepaController.WalkStop(WalkDirection.none);
        georgeController.WalkStop(WalkDirection.none);
        mamaController.WalkStop(WalkDirection.none);
        papaController.WalkStop(WalkDirection.none);
        Telega.enabled=false;
    }

    void PodnosFull() {
        Debug.Log("PodnosFull");
        StaticParams.Say(pepaController,string.Empty);
    }

    /// <summary>
    /// Loops forever. While play is running and the tray view is closed, it waits a random 5–11 s
    /// (the int overload of Random.Range excludes 12), then targets the nearest table food ahead of
    /// the character whose wanted flag matches isGetterGetWanted.
    /// </summary>
    IEnumerator Getter(PlayerController _PlayerController) {
        while (true) {
            if (game&&currentGameState==Scene8_GameState.inGame) {
                // Wait
                yield return new WaitForSeconds(Random.Range(5,12));
                // Search
                if (currentGameState==Scene8_GameState.inGame) {
                    Scene8_Food target = null;
                    float temp = 99999;
                    foreach (Scene8_Food item in list_AllFoodOnScene) {
                        if (item) {
                            float dist = Vector2.Distance(item.transform.position,_PlayerController.transform.position);
                            if (dist<temp&&item.currentState==FoodState.onStol&&currentGameState==Scene8_GameState.inGame&&item.isThisWantedFood==isGetterGetWanted) {
                                // Only food with a greater x counts, so the character takes a food
                                // when it catches up with it, not from behind.
                                if (item.transform.position.x>_PlayerController.transform.position.x) {
                                    temp=dist;
                                    target=item;
                                }
                            }
                        }
                    }
                    if (!target) continue;
                    // Yields every frame until the target is destroyed, leaves the table, or is no
                    // longer ahead, that is, the character has reached it.
                    while (target&&target.currentState==FoodState.onStol&&target.transform.position.x>_PlayerController.transform.position.x) {
                        yield return null;
                    }
                    // The tray could have taken the food while it was waiting, so the state is
                    // checked again before George takes it.
                    if (!target||target.currentState!=FoodState.onStol) continue;
                    _PlayerController.animPlayer.Play("joy");
                    StartCoroutine(StaticParams.Say(pepaController,new string[] { "hp-59","hp-60" },true));
                    podnos.PlaceFood(target);
                    Debug.Log(target.name);
                }
            }
            yield return new WaitForEndOfFrame();
        }
    }

    public void FoodOnSceneAdd(Scene8_Food _Scene8_Food) {
        list_AllFoodOnScene.Add(_Scene8_Food);
        // Each food gets its wanted flag once, when it is registered; Getter matches on this flag,
        // and UpdateTableChecker purges the entry after the food is destroyed.
        _Scene8_Food.isThisWantedFood=podnos.CheckAmIWantThisFood(_Scene8_Food);
    }

    /// <summary>
    /// Starts play from the menu: sets game and the walking state, starts everyone walking, and
    /// hides the given object.
    /// </summary>
    public void MenuCloseEvent(GameObject _go) {
        game=true;
        currentGameState=Scene8_GameState.inGame;
        All_Walk();

        _go.SetActive(false);
    }

    // Helper
    public virtual void ReloadHelper() {
        Debug.Log("RunHelper()");
        if (ieHelper!=null)
            StopCoroutine(ieHelper);
        ieHelper=Helper();
        StartCoroutine(ieHelper);
    }

    /// <summary>
    /// Every 7 s it plays a hint that depends on the state; the none state plays nothing but the
    /// loop keeps running.
    /// </summary>
    IEnumerator Helper() {
        while (true) {
            yield return new WaitForSeconds(7);
            switch (currentGameState) {
            case Scene8_GameState.inGame:
                StartCoroutine(StaticParams.Say(pepaController,"hp-61",true));
                break;
            case Scene8_GameState.onPodnos:
                StartCoroutine(StaticParams.Say(pepaController,"hp-58",true));
                break;
            }
        }
    }
}
