using System.Collections;
using UnityEngine;
using System;
using DG.Tweening;
using OBTAVEL;
using System.Collections.Generic;
using OBTAVEL.Audio;
using UnityEngine.UI;
using OBTAVEL.IAP;
using OBTAVEL.PurchaseDialogue;
using System.Runtime.InteropServices;
using DG.Tweening.Core.Easing;
using UnityEngine.U2D;

public class MainMenuController : MonoBehaviour
{
    public static MainMenuController Instance;
    public enum MenuState
    {
        none,
        mainMenu,
        map
    }
    [Serializable]
    public class MenuLevelParams
    {
        [HideInInspector]
        public string levelName;
        public GameObject goSceneElement;
        [HideInInspector]
        public SpriteRenderer spriteDefaultPhoto;
        [HideInInspector]public MenuWay currentWayToMe;
        public bool isThisLevelPassed;
        public bool isThisNextLevel;
        public bool isChargeable;
        public bool isLevelUnlocked;
    }
    [Space]
    public bool isDebug;
    public static bool sIsReturnPhotoNeed;
    public static string sScenePhotoName;
    public MenuLevelParams[] mas_levelsSequence;
    MenuState currentMenuState;

    [SerializeField]
    Button ButtonAge2, ButtonAge4;
    [SerializeField]
    Animator _age2Animator,_age4Animator;
    [SerializeField]
    Animator animBook_Menu;
    [SerializeField]
    Animator animFoto;
    [SerializeField]
    GameObject PromoUIBoxAnimated_Right;
    [SerializeField]
    GameObject LangPanel;
    [SerializeField]
    GameObject SettingsOverflowHolder;
    GameObject[] mas_sceneButtons;
    Camera curCamera;
    public PlayerController pepaController, georgeController, mamaController, papaController;
    bool shotdone;
    private float cameraTargetScale = 4.17f;
    float mapTimer;
    bool isAllowTimerAfterWay;
    bool panelBuyShown;

    Vector3 cameraTargetPos;
    private void Awake()
    {
#if UNITY_STANDALONE
        OBTAVEL.AnalyticsManager.game_mode = AnalyticsGameMode.Desktop;
#elif UNITY_ANDROID
        OBTAVEL.AnalyticsManager.game_mode = AnalyticsGameMode.Mobile;
#endif
        
        Instance = this;
        foreach (var item in mas_levelsSequence)
        {
            item.levelName = item.goSceneElement.name.Replace("_", string.Empty);

            foreach (var childTrans in item.goSceneElement.GetComponentsInChildren<Transform>())
            {
                if (childTrans.name.Contains("_photoPos"))
                {
                    item.spriteDefaultPhoto = childTrans.GetComponent<SpriteRenderer>();
                }
            }

            item.currentWayToMe = Helpers.Find("Way" + item.levelName).GetComponent<MenuWay>();
        }

        PlayerPrefs.SetInt("Scene1", 1);

        mas_sceneButtons = Helpers.FindAll("Scene_");

        OnAnimatorEvents.OnAnimationEnded += OnAnimatorEvents_OnAnimationEnded;

        curCamera = GetComponent<Camera>();
        cameraTargetPos = new Vector3(0f, 0.58f, -10f);

        _age2Animator.gameObject.SetActive(false);
        _age4Animator.gameObject.SetActive(false);
        PlayerController.OnAnimationEnded += PlayerController_OnAnimationEnded;
    }

    private void OnDestroy()
    {
        OnAnimatorEvents.OnAnimationEnded -= OnAnimatorEvents_OnAnimationEnded;
        PlayerController.OnAnimationEnded -= PlayerController_OnAnimationEnded;
    }

    private void PlayerController_OnAnimationEnded()
    {
        shotdone = true;
    }
    private void OnAnimatorEvents_OnAnimationEnded()
    {
        if (currentMenuState == MenuState.map)
        {
            Way();
            return;
        }
    }
    void Start()
    {
        InitLayers();

        foreach (var item in mas_levelsSequence)
        {
            item.currentWayToMe.HidePath();
        }

        currentMenuState = MenuState.mainMenu;

        DefineButtons();

        TurnColliders(false);
        DevineNextLevel();
        StartCoroutine(SetSceneReturn());
        StartCoroutine(StaticParams.LerpColor(pepaController.gameObject, 100));

        ShowCharsInStart();
    }

    private void OnEnable()
    {
        BillingManagerBase.OnPurchaseSucceded += OnPurchaseSucceded;
    }

    private void OnDisable()
    {
        BillingManagerBase.OnPurchaseSucceded -= OnPurchaseSucceded;
    }

    void OnPurchaseSucceded(ProductProperties productProperties)
    {
        if (productProperties.product == Products.SKU_ADMOB.ToString())
        {
            foreach (var item in mas_levelsSequence)
            {
                item.currentWayToMe.HidePath();
            }
            DevineNextLevel();
            Way();
        }
    }


    void ShowCharsInStart()
    {
        if (!sIsReturnPhotoNeed)
        {
            pepaController.animPlayer.applyRootMotion = true;
            pepaController.transform.parent = animBook_Menu.transform.Find("List_1");
            georgeController.transform.parent = animBook_Menu.transform.Find("List_1");
            mamaController.transform.parent = animBook_Menu.transform.Find("List_1");
            papaController.transform.parent = animBook_Menu.transform.Find("List_1");

            pepaController.transform.position = GameObject.Find("Way_Pepa").transform.position;
            georgeController.transform.position = GameObject.Find("Way_George").transform.position;
            mamaController.transform.position = GameObject.Find("Way_mama").transform.position;
            papaController.transform.position = GameObject.Find("Way_papa").transform.position;
            pepaController.WalkStop(WalkDirection.left);
            papaController.WalkStop(WalkDirection.left);
        }
        else
        {
            pepaController.gameObject.SetActive(false);
            georgeController.gameObject.SetActive(false);
            mamaController.gameObject.SetActive(false);
            papaController.gameObject.SetActive(false);
        }
    }

    IEnumerator FinalEffect()
    {
        pepaController.animPlayer.applyRootMotion = false;
        pepaController.transform.parent = null;
        georgeController.transform.parent = null;
        mamaController.transform.parent = null;
        papaController.transform.parent = null;

        pepaController.transform.position = new Vector2(-0.49462f, -0.29f);
        georgeController.transform.position = new Vector2(12.77972f, -2.89225f);
        mamaController.transform.position = new Vector2(13.55f, 0.49462f);
        papaController.transform.position = new Vector2(-13.8f, 2.87f);

        ButtonAge2.gameObject.SetActive(false);
        ButtonAge4.gameObject.SetActive(false);
        TurnColliders(false);
        yield return new WaitForSeconds(5f);

        animBook_Menu.Play("Close_book_menu");
        cameraTargetPos = new Vector3(0f, 0.5799f, -10f);
        cameraTargetScale = 4.17f;
        TurnColliders(false);
        HideWay();

        currentMenuState = MenuState.mainMenu;

        cameraTargetPos = new Vector3(-0.4f, 1.28f, -10f);
        cameraTargetScale = 2.24f;
        yield return new WaitForSeconds(2f);
        Helpers.Find("PageSideLeft").SetActive(true);
        Helpers.Find("PageSideRight").SetActive(true);


        pepaController.gameObject.SetActive(true);
        georgeController.gameObject.SetActive(true);
        mamaController.gameObject.SetActive(true);
        papaController.gameObject.SetActive(true);

        pepaController.animPlayer.applyRootMotion = false;
        pepaController.playerAnim.Play("peppafinal");
        georgeController.WalkSetWalkAnimType(WalkAnimType.Run);
        mamaController.WalkSetWalkAnimType(WalkAnimType.Run);
        papaController.WalkSetWalkAnimType(WalkAnimType.Run);
        georgeController.animPlayer.SetBool("final", true);
        mamaController.animPlayer.SetBool("final", true);
        papaController.animPlayer.SetBool("final", true);
        georgeController.Walk("Way_George");
        mamaController.Walk("Way_mama");
        papaController.Walk("Way_papa");
        //шоб показать скрины, когда все перс пройд.
        yield return new WaitUntil(() => shotdone);

        georgeController.animPlayer.enabled = false;
        mamaController.animPlayer.enabled = false;
        papaController.animPlayer.enabled = false;

        GameObject splash = Helpers.Find("SplashPhoto");
        splash.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        splash.SetActive(false);

        cameraTargetScale = 2f;
        cameraTargetPos = new Vector3(-0.4f, 0.65f, -10f);
        yield return new WaitForSeconds(1f);
        // возвращение в стартовое положение
        cameraTargetPos = new Vector3(0f, 0.58f, -10f);
        cameraTargetScale = 5f;
        cameraTargetScale = 4.17f;

        Helpers.Find("PageSideLeft").SetActive(false);
        Helpers.Find("PageSideRight").SetActive(false);

        ButtonAge2.gameObject.SetActive(true);
        ButtonAge4.gameObject.SetActive(true);
        pepaController.animPlayer.applyRootMotion = true;
        pepaController.transform.parent = animBook_Menu.transform.Find("List_1");
        georgeController.transform.parent = animBook_Menu.transform.Find("List_1");
        mamaController.transform.parent = animBook_Menu.transform.Find("List_1");
        papaController.transform.parent = animBook_Menu.transform.Find("List_1");

        LangPanel.SetActive(true);
        PromoUIBoxAnimated_Right.SetActive(true);
        SettingsOverflowHolder.SetActive(true);
        
    }

    void InitLayers()
    {
        StaticParams.SetOrderInLayer("Hippo_papa", 20);
        StaticParams.SetOrderInLayer("Hippo_mama", 40);
        StaticParams.SetOrderInLayer("Pepa", 80);
        StaticParams.SetOrderInLayer("George", 60);
    }

    void DefineButtons()
    {
        ButtonAge2.onClick.AddListener(() =>
        {
            if (currentMenuState == MenuState.mainMenu)
            {
                PlayerPrefs.SetInt("controlIsHard",1);
                StartCoroutine(StartPressed());
                _age2Animator.Play("AnButtonAgePressed");
                AnalyticsManager.game_mode = AnalyticsGameMode.mode2;
            }

            return;
        });

        ButtonAge4.onClick.AddListener(() =>
        {
            if (currentMenuState == MenuState.mainMenu)
            {
                PlayerPrefs.SetInt("controlIsHard",0);
                StartCoroutine(StartPressed());
                _age4Animator.Play("AnButtonAgePressed");
                AnalyticsManager.game_mode = AnalyticsGameMode.mode5;
            }

            return;
        });
    }

    IEnumerator StartPressed()
    {
            ButtonAge2.gameObject.SetActive(false);
            ButtonAge4.gameObject.SetActive(false);
            yield return new WaitForSeconds(.5f);
            animBook_Menu.Play("Start_book_menu");
            PromoUIBoxAnimated_Right.SetActive(false);
            currentMenuState = MenuState.map;
            DevineNextLevel();
            cameraTargetPos = new Vector3(0f, 0f, -10f);
            cameraTargetScale = 5f;
            LangPanel.SetActive(false);
            PromoUIBoxAnimated_Right.SetActive(false);
            SettingsOverflowHolder.SetActive(false);

    }

    IEnumerator SelectLevelAnim(Transform _trans)
    {
        Vector2 defTrans = _trans.transform.localScale;
        var ie = StaticParams.Scale(_trans.transform, new Vector2(_trans.transform.localScale.x + 0.1f, _trans.transform.localScale.y + 0.1f));

        StartCoroutine(ie);
        yield return new WaitForSeconds(0.1f);
        StopCoroutine(ie);
        ie = StaticParams.Scale(_trans.transform, defTrans);
        StartCoroutine(ie);
    }
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.D))
        {
            OnPurchaseSucceded(new ProductProperties() { product = Products.SKU_ADMOB.ToString() } );
        }
        if (currentMenuState == MenuState.map)
        {
            if (Input.GetMouseButtonDown(0) && !IsPointerOverUIObject())
            {
                RaycastHit2D rayhit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                if (rayhit.transform)
                {
                    if (isDebug || rayhit.transform.name.Contains("Scene_"))
                    {
                        
                        if (rayhit.transform.GetComponent<MapItem_Chargeable>())
                        {
                            MapItem_Chargeable item_Chargeable = rayhit.transform.GetComponent<MapItem_Chargeable>();
                            if (item_Chargeable.isPurchased)
                            {
                                DoLoadLevel(rayhit.transform);
                                
                            }
                            //Есть 3 условия
                            //первый клик когда время не записано ,второй нажатие когда время не записано и третий когда прошло 48часов
                            else
                            {
                                if (!PlayerPrefs.HasKey("TimeString"))
                                { //первое нажатие
                                    //запись прошедшего времени
                                    PlayerPrefs.SetString("TimeString", DateTime.Now.ToBinary().ToString());
                                    Debug.Log("首次点击 记录时间");
                                    FindObjectOfType<PurchaseDialogueUI>().OpenDialogue();
                                    panelBuyShown = true;
                                    
                                }

                                else
                                {
                                    long temp2 = Convert.ToInt64(PlayerPrefs.GetString("TimeString"));
                                    DateTime tempDate = DateTime.FromBinary(temp2);
                                    //проверка прошло ли 24 часов
                                    if (GetSubHours(tempDate, DateTime.Now) >= 24)
                                    {
                                        Debug.Log("永久解锁关卡");
                                        FindObjectOfType<MapItem_Chargeable>().UnlockLevel();


                                        DoLoadLevel(rayhit.transform);
                                    }
                                    else
                                    {
                                        FindObjectOfType<PurchaseDialogueUI>().OpenDialogue();
                                        panelBuyShown = true;
                                        

                                    } 
                                }
                            }

                            
                        }
                        else
                        {
                            DoLoadLevel(rayhit.transform);
                            }
                        
                    }
                }
            }
            if (!panelBuyShown && isAllowTimerAfterWay && !PlayerPrefs.HasKey("GameFullyCompleted"))
            {
                mapTimer += Time.deltaTime;
                if (mapTimer > 10f)
                {
                    foreach (var item in mas_levelsSequence)
                    {
                        if (item.isThisNextLevel)
                        {
                            Debug.Log("mas_levelsSequence[i].levelName");
                            StartCoroutine(SelectLevelAnim(item.goSceneElement.transform));
                            SceneLoader.SwitchToScene((Scenes)System.Enum.Parse(typeof(Scenes), item.levelName), OBTAVEL.SceneManagement.TransitionMethod.Default);
                            mapTimer = 0f;
                        }
                    }
                }
            }
        }

        if (Input.GetKeyDown(KeyCode.S))
        {
            animBook_Menu.Play("Close_book_menu");
            cameraTargetPos = new Vector3(0f, 0.5799f, -10f);
            cameraTargetScale = 4.17f;
            TurnColliders(false);
            HideWay();
            currentMenuState = MenuState.mainMenu;
        }
    }

    public static int GetSubHours(DateTime startTimer, DateTime endTimer)
    {
        TimeSpan startTimeSpan = new TimeSpan(startTimer.Ticks);
        TimeSpan endTimeSpan = new TimeSpan(endTimer.Ticks);
        TimeSpan ts = endTimeSpan.Subtract(startTimeSpan).Duration();
        return (int)ts.TotalHours;

    }

    bool IsPointerOverUIObject()
    {
        var eventDataCurrentPosition = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<UnityEngine.EventSystems.RaycastResult> results = new List<UnityEngine.EventSystems.RaycastResult>();
        UnityEngine.EventSystems.EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        return results.Count > 0;
    }

    void DoLoadLevel(Transform rayhit)
    {
        StartCoroutine(SelectLevelAnim(rayhit.transform));
        SceneLoader.SwitchToScene((Scenes)Enum.Parse(typeof(Scenes), rayhit.transform.name.Replace("_", string.Empty)), OBTAVEL.SceneManagement.TransitionMethod.Default);
        SFX.Play("Кнопка нажималка", 1f);

    }

    public void WatchVideoToLoadScene3()
    {
        CytarenSdk.PlayVideo(() => {
            Transform rayhit = FindObjectOfType<MapItem_Chargeable>().transform;
            StartCoroutine(SelectLevelAnim(rayhit.transform));
            SceneLoader.SwitchToScene((Scenes)Enum.Parse(typeof(Scenes), rayhit.transform.name.Replace("_", string.Empty)), OBTAVEL.SceneManagement.TransitionMethod.Default);
            SFX.Play("Кнопка нажималка", 1f);
        });

    }

    void LateUpdate()
    {
        curCamera.orthographicSize = Mathf.Lerp(curCamera.orthographicSize, cameraTargetScale, Time.deltaTime * 2f);
        curCamera.transform.position = Vector3.Lerp(curCamera.transform.position, cameraTargetPos, Time.deltaTime * 2f);
    }

    void TurnColliders(bool state)
    {
        foreach (var item in mas_sceneButtons)
        {
            if (item.GetComponent<BoxCollider2D>())
            {
                item.GetComponent<BoxCollider2D>().enabled = state;
            }
        }
    }

    IEnumerator SetSceneReturn()
    {
        if (sIsReturnPhotoNeed)
        {
            cameraTargetPos = new Vector3(0f, 0f, -10f);
            cameraTargetScale = 5f;

            TurnColliders(false);
            LangPanel.SetActive(false);
            PromoUIBoxAnimated_Right.SetActive(false);
            //открытие книги и показ там фотки
            animFoto.gameObject.SetActive(true);
            animFoto.Play("PhotoEnd");
            animBook_Menu.Play("BookOpenedIdle");
            Transform photo = Helpers.Find(sScenePhotoName + "_isPhoto").transform;
            photo.gameObject.SetActive(true);
            StaticParams.SetOrderInLayer(photo, 200);

            Way();

            yield return new WaitForSeconds(2f);

            Transform posInBook = Helpers.Find(sScenePhotoName + "_photoPos").transform;

            StaticParams.SetOrderInLayer(photo, 100);
            StartCoroutine(StaticParams.Rotate(photo, posInBook));
            StartCoroutine(StaticParams.MoveToCorrectPlace(photo, posInBook, 10f));
            StartCoroutine(StaticParams.Scale(photo, new Vector3(1f, 1f, 1f), 8f));

            StartCoroutine(DisablePhoto(5f, photo.gameObject));

            sIsReturnPhotoNeed = false;
            Debug.Log("sScenePhotoName " + sScenePhotoName);
            bool isFinalScene = sScenePhotoName == "Scene12";
            if (isFinalScene)
            {//пометка акта финальной сцены
                StartCoroutine(FinalEffect());
            }
            sScenePhotoName = string.Empty;
            DevineNextLevel();

            currentMenuState = MenuState.map;
            ButtonAge2.gameObject.SetActive(false);
            ButtonAge4.gameObject.SetActive(false);
            if(isFinalScene)
            {
                TurnColliders(false);
            }
        }
        yield return null;

    }

    IEnumerator DisablePhoto(float _del, GameObject _go)
    {
        yield return new WaitForSeconds(_del);
        _go.SetActive(false);
    }

    void DevineNextLevel()
    {
        for (int i = 0; i < mas_levelsSequence.Length; i++)
        {
            if (mas_levelsSequence[i].isChargeable)
            {
                
                Debug.Log("mas_levelsSequence[i].isThisNextLevel " + mas_levelsSequence[i].isThisNextLevel);
                if (PlayerPrefs.GetInt(mas_levelsSequence[i].levelName) == 1)
                {
                    PlayerPrefs.SetInt(mas_levelsSequence[i + 1].levelName, 1);
                }
                if ( mas_levelsSequence[i].goSceneElement.GetComponent<MapItem_Chargeable>().isPurchased)
                {
                    mas_levelsSequence[i].spriteDefaultPhoto.color = new Color32(255, 255, 255, 255);
                    mas_levelsSequence[i].isThisLevelPassed = true;
                    mas_levelsSequence[i].goSceneElement.GetComponent<BoxCollider2D>().enabled = true;
                    mas_levelsSequence[i].isLevelUnlocked = true;
                }
                else
                {
                    mas_levelsSequence[i].spriteDefaultPhoto.color = new Color32(255, 255, 255, 50);
                    mas_levelsSequence[i].goSceneElement.GetComponent<BoxCollider2D>().enabled = true;


                }
            }
            else
            {
                if (PlayerPrefs.GetInt(mas_levelsSequence[i].levelName + "_passed") == 1)
                {
                    mas_levelsSequence[i].spriteDefaultPhoto.color = new Color32(255, 255, 255, 255);
                    mas_levelsSequence[i].isThisLevelPassed = true;
                    mas_levelsSequence[i].goSceneElement.GetComponent<BoxCollider2D>().enabled = true;
                    mas_levelsSequence[i].isLevelUnlocked = true;
                }
                else if (PlayerPrefs.GetInt(mas_levelsSequence[i].levelName) == 1)
                {
                    mas_levelsSequence[i].spriteDefaultPhoto.color = new Color32(255, 255, 255, 50);
                    mas_levelsSequence[i].isThisNextLevel = true;
                    mas_levelsSequence[i].goSceneElement.GetComponent<BoxCollider2D>().enabled = true;
                    mas_levelsSequence[i].isLevelUnlocked = true;
                    mas_levelsSequence[i].goSceneElement.transform.DOKill(true);
                    mas_levelsSequence[i].goSceneElement.transform.DOScale(mas_levelsSequence[i].goSceneElement.transform.localScale.x * 1.1f, 0.5f).SetLoops(100, LoopType.Yoyo);

                }
                else
                {
                    mas_levelsSequence[i].goSceneElement.GetComponent<BoxCollider2D>().enabled = false;
                }
            }
        }
    }

    bool isLevelAllowedToUse(string _levelName)
    {
        return PlayerPrefs.GetInt(_levelName + "_passed") == 1 || PlayerPrefs.GetInt(_levelName) == 1;
    }

    IEnumerator ieWayPlay;

    void Way()
    {
        try
        {
            this.ieWayPlay = WayPlay();
            if (ieWayPlay != null)
            {
                StartCoroutine(ieWayPlay);
            }
            
        }
        catch (Exception)
        {

        }
    }

    IEnumerator WayPlay()
    {
        foreach (var item in mas_levelsSequence)
        {
            if (item.isThisLevelPassed || item.isChargeable)//если сцена - гулка или была пройдена, то начинай рассматривать
            {
                item.currentWayToMe.ShowPath(0.01f);
                while (item.currentWayToMe.isUnlockingNow)
                {
                    yield return new WaitForEndOfFrame();
                }
            }
            else if (item.isThisNextLevel)
            {
                item.currentWayToMe.ShowPath(0.3f);
                while (item.currentWayToMe.isUnlockingNow)
                {
                    yield return new WaitForEndOfFrame();
                }
                break;
            }
        }
        isAllowTimerAfterWay = true;
        yield break;
    }

    void HideWay()
    {
        if (this.ieWayPlay != null)
        {
            StopCoroutine(ieWayPlay);
        }
        foreach (var item in mas_levelsSequence)
        {
            item.currentWayToMe.HidePath();
        }
    }

    bool GroupWalkCheck()
    {
        return (mamaController.WalkCheck() || papaController.WalkCheck() || pepaController.WalkCheck() || georgeController.WalkCheck());
    }

    public void BookMiddlePosEvent()
    {
    
        pepaController.gameObject.SetActive(false);
        georgeController.gameObject.SetActive(false);
        mamaController.gameObject.SetActive(false);
        papaController.gameObject.SetActive(false);
    }
   
}
