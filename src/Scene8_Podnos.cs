using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Scene8_Podnos : MonoBehaviour
{
    public delegate void Podnos();
    public static event Podnos OnPodnosFull;
    public static event Podnos OnPodnosTaskCompleted;
    public static event Podnos OnPodnosFoodPlaced_CorrectFood;
    public static event Podnos OnPodnosFoodPlaced_WrongFood;

    public static Scene8_Podnos instance;
    Transform trashPoint;

    Animator anim_Food_Menu;

    public List<PodnosFoodPlace> list_PodnosFoodPlace = new List<PodnosFoodPlace>();
    public List<WantedFoodParams> list_WantedFood = new List<WantedFoodParams>();

    public class WantedFoodParams
    {
        public GameObject currentWantedFood_Source;
        public Scene8_Food currentWantedFood_OnSceneObj;
        public bool isCollected;
        public GameObject goOK;
        public Transform transPosTOP;
        public Transform transPosMenu;
    }


    void Awake()
    {
        instance = this;
        trashPoint = GameObject.Find("TrashPoint").transform;

        for (int i = 1; i <= 6; i++)
        {
            PodnosFoodPlace pp = new PodnosFoodPlace();

            switch (i) {
                case 1: pp.orderInLayer = 1; break;
                case 2: pp.orderInLayer = 1; break;
                case 3: pp.orderInLayer = 1; break;
                case 4: pp.orderInLayer = 2; break;
                case 5: pp.orderInLayer = 2; break;
                case 6: pp.orderInLayer = 2; break;
            }

            pp.positionOnPodnos = transform.Find("FoodPos_" + i);

            pp.mover = IEPlaceFood(null, null, null);
            list_PodnosFoodPlace.Add(pp);
        }


        anim_Food_Menu = (Helpers.Find("Food_Menu_book", typeof(Animator))) as Animator;
        GenerateWantedFood();
    }

    void Start()
    {
    }


    void GenerateWantedFood()
    { 
        int[]   mas_RandomFood = StaticParams.GenerateRandomMas(Scene8.instance.list_FoodSource.Count);


        for (int i = 0; i < 6; i++)
        {
            WantedFoodParams wfp = new WantedFoodParams();                      //Создаём новый экземпляр параметров одной еды
            wfp.currentWantedFood_Source = Scene8.instance.list_FoodSource[mas_RandomFood[i]];         //Пихаем в параметры случайную еду (со ссылкой на префаб - исходник)

            wfp.transPosMenu = Helpers.Find("Food_Menu_food_" + (i + 1), typeof(Transform)) as Transform;    //Пихаем места спавна иконки этой еды
            wfp.transPosTOP = Helpers.Find("WantedFood_FoodPos_" + (i + 1), typeof(Transform)) as Transform;
            wfp.goOK = Helpers.Find("WantedFood_OK_" + (i + 1), typeof(GameObject)) as GameObject;

            list_WantedFood.Add(wfp);                                           //Ложим этот экземплятр в список таких экземпляров
        }
    }


    public void ShowWantedFoodInMenu()
    {
        StartCoroutine(IEShowWantedFoodInMenu());
    }

    IEnumerator IEShowWantedFoodInMenu()
    { 
        foreach (WantedFoodParams wfp in list_WantedFood)
        {
            GameObject go = Instantiate(wfp.currentWantedFood_Source);      //Создаём объект из префаба (исходника, который пихали в параметры)
            go.transform.position = wfp.transPosMenu.position;              //двигаем его в меню
            go.name = wfp.currentWantedFood_Source.name;                    //Даём например 'бургер' вместо 'бургер2_prefab'
            wfp.currentWantedFood_OnSceneObj = go.GetComponent<Scene8_Food>();      //Пихаем ссылку на созданный объект в параметры

            Scene8_Food fd = wfp.currentWantedFood_OnSceneObj;          //Хрень для удобства
            fd.GetComponent<Animator>().enabled = true;                   //Врубаем анимацию 
            fd.GetComponent<BoxCollider2D>().enabled = false;             //Вырубаем коллайдер, чтобы не отлавливался дальше на входе в подносе

            fd.currentState = FoodState.onHeader;                       //Ставим ему правильный статус

            StaticParams.SetLayer(fd.transform, "up2");                 //Врубаем ему высший сортинг лаер
            StaticParams.SetOrderInLayer(fd.transform, 1);

            SFX.Play("Кнопка нажималка", 1f);
            yield return new WaitForSeconds(0.2f);
        }

        yield return new WaitForSeconds(1);

        StartCoroutine(IEShotWantedFoodTop());
    }

    IEnumerator IEShotWantedFoodTop()
    {
        foreach (WantedFoodParams wfp in list_WantedFood)
        {
            wfp.currentWantedFood_OnSceneObj.transform.parent = wfp.transPosTOP;            //Пихаем в нужный паретн, чтобы потом не спрайтился за иконкой менюшной

            StartCoroutine(StaticParams.MoveToCorrectPlace(wfp.currentWantedFood_OnSceneObj.transform, wfp.transPosTOP));            //Погнали стрелять
            SFX.Play("Zvyk zaleta", 1f);
            yield return new WaitForSeconds(0.2f);

        }

        anim_Food_Menu.Play("Food_menuInverse");
    }

    /// <summary>
    /// Вернёт true, если такая еда есть (и ставит статус, что такая еда собрана)
    /// </summary>
    private bool CheckAmIWantThisFoodAndSetStatus(Scene8_Food _food)
    {
        foreach (WantedFoodParams wfp in list_WantedFood)
        {
            if (wfp.currentWantedFood_Source.name == _food.name)
            {
                if (wfp.isCollected)
                {
                    return false;
                }

                if (!wfp.isCollected)
                {
                    wfp.goOK.SetActive(true);
                    wfp.isCollected = true;
                    CheckIsTaskCompleted();

                    OnPodnosFoodPlaced_CorrectFood.Invoke();

                    return true;
                }
            }
        }

        OnPodnosFoodPlaced_WrongFood.Invoke();

        return false;
    }

    /// <summary>
    /// Вернёт true, если такая еда есть (только проверяет на лету соответствие, статус не ставит, скажем при анимации заполнений полок)
    /// </summary>
    public bool CheckAmIWantThisFood(Scene8_Food _food)
    {
        foreach (WantedFoodParams wfp in list_WantedFood)
        {
            if (wfp.currentWantedFood_Source.name == _food.name)
            {
                return true;
            }
        }

        return false;
    }

    private void RemoveGottenFood(Scene8_Food _food)
    {
        foreach (WantedFoodParams wfp in list_WantedFood)
        {
            if (wfp.currentWantedFood_Source.name == _food.name)
            {
                wfp.goOK.SetActive(false);
                wfp.isCollected = false;                
            }
        }
    } 

    private void CheckIsTaskCompleted()
    {
        foreach (WantedFoodParams wfp in list_WantedFood)
        {
            if (!wfp.isCollected)
                return;

        }

        OnPodnosTaskCompleted();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            Debug.Log("Message");

        }
    }

    public void PlaceFood(Scene8_Food _food)
    {
        //Отменяем её возможность кликаться, ибо она на подносе
        
        _food.GetComponent<BoxCollider2D>().enabled = false;

        foreach (PodnosFoodPlace pp in list_PodnosFoodPlace)
        {
            if (!pp.currentFood)       //Если первый же неозанятый сыщем
            {
                if (CheckAmIWantThisFoodAndSetStatus(_food))
                {
                    pp.currentFood = _food;      //значит на нём теперь будем хранить
                    pp.isBusy = true;            //Помечам его как занятый

                    if (_food.curMover != null) StopCoroutine(_food.curMover);

                    _food.curMover = IEPlaceFood(_food, pp.positionOnPodnos, "up1");        //Двигаем к координатам перечисления
                    StartCoroutine(_food.curMover);
                    _food.currentState = FoodState.onPodnos;                        //Ставим ей статус а на подносе
                    _food.transform.parent = pp.positionOnPodnos.transform;         //Ставим новый паретн
                    _food.transform.localScale = new Vector3(1, 1, 1);              //Исправляем скейл
                    SetOrderInLayer(_food.transform, pp.orderInLayer);
                }
                else
                { //Если еды нет в списке - отправлем на свалку

                    if (_food.curMover != null) StopCoroutine(_food.curMover);
                    _food.curMover = OnFull(_food, list_PodnosFoodPlace[Random.Range(0, list_PodnosFoodPlace.Count)].positionOnPodnos);  //Здесь move = не пойдёт правильным путём, а просто уедет за стол
                    StartCoroutine(_food.curMover);
                
                }

                return;
            }
        }

        OnPodnosFull();

        //Если ни свободного места нет - отправлем на свалку
        if (_food.curMover != null) StopCoroutine(_food.curMover);
        _food.curMover = OnFull(_food, list_PodnosFoodPlace[Random.Range(0, list_PodnosFoodPlace.Count)].positionOnPodnos);  //Здесь move = не пойдёт правильным путём, а просто уедет за стол
        StartCoroutine(_food.curMover);
    }

    public void RemoveFood(Scene8_Food _food)
    {
        foreach (PodnosFoodPlace pp in list_PodnosFoodPlace)
        {
            if (pp.currentFood == _food)        //если нашли тот фрукт, который надо убарть (дублить не будем тут, ибо этот метод вызыватеся непосредствеенно оттуда уже, а не с простоты отнятия фруктов)
            {
                RemoveGottenFood(_food);        //если надо убить из уже затребованных

                if (_food.curMover != null) StopCoroutine(_food.curMover);
                _food.curMover = IEPlaceFood(pp.currentFood, !pp.currentFood.defaultPosition ? trashPoint : pp.currentFood.defaultPosition, _food.defaulsSortingLayer);  //Удаляем со стола либо в трэш, либо на дефолтные координаты
                StartCoroutine(_food.curMover);
                pp.currentFood.currentState = FoodState.none;                   //Сбрасываем статус фрукта
                pp.currentFood = null;                                  //Чистим ссылку на фрукт
                pp.isBusy = false;                                      //Очищаем занятость

                _food.transform.parent = _food.defaultPosition; //Ставим новый паретн
                _food.transform.localScale = new Vector3(1, 1, 1);      //Исправляем скейл


                StaticParams.SetLayer(_food.transform, _food.defaulsSortingLayer);           //Возвращаем на дефолтные сортинг лаер  
                StaticParams.SetOrderInLayer(_food.transform, _food.defaultOrderInLayer);

                break;
            }
        }

    }

    public void OpenTable(List<FoodTablePlace> list_FoodTablePlace)          //Вызывать после появления стола
    {
        StopAllMovers();

        for (int i = 0; i < list_PodnosFoodPlace.Count; i++)
        {
            if (list_PodnosFoodPlace[i].currentFood)
            {
                list_PodnosFoodPlace[i].currentFood.currentState = FoodState.onTablica;
                if (list_PodnosFoodPlace[i].currentFood.curMover != null) StopCoroutine(list_PodnosFoodPlace[i].currentFood.curMover);
                list_PodnosFoodPlace[i].currentFood.curMover = IEPlaceFood(list_PodnosFoodPlace[i].currentFood, list_FoodTablePlace[i].position, "up1");   //Заставляе подойти к позиции на столе
                StartCoroutine(list_PodnosFoodPlace[i].currentFood.curMover);

                list_PodnosFoodPlace[i].currentFood.GetComponent<BoxCollider2D>().enabled = true;
            }
        }
    }

    public void ReturnFromTable()                                   //Вызывать перед закрытием стола
    {
        StopAllMovers();

        for (int i = 0; i < list_PodnosFoodPlace.Count; i++)
        {
            if (list_PodnosFoodPlace[i].currentFood)
            {
                list_PodnosFoodPlace[i].currentFood.currentState = FoodState.onPodnos;

                list_PodnosFoodPlace[i].currentFood.GetComponent<BoxCollider2D>().enabled = false;
                if (list_PodnosFoodPlace[i].currentFood.curMover != null) StopCoroutine(list_PodnosFoodPlace[i].currentFood.curMover);
                list_PodnosFoodPlace[i].currentFood.curMover = IEPlaceFood(list_PodnosFoodPlace[i].currentFood, list_PodnosFoodPlace[i].positionOnPodnos, "up1");  //Перемещаем обратно
                StartCoroutine(list_PodnosFoodPlace[i].currentFood.curMover);
            }
        }
    }



    public void StopAllMovers()
    { 
    }

    #region Передвигалки

    IEnumerator OnFull(Scene8_Food _from, Transform _to)
    {
        _from.currentState = FoodState.onFullBusy;

        
        StaticParams.SetLayer(_from.transform, "up1");

        while (Vector2.Distance(_from.transform.position, _to.position) > 0.5f)
        {

            _from.transform.position = Vector2.Lerp(_from.transform.position, _to.position, Time.deltaTime * 7f);
            yield return new WaitForEndOfFrame();
        }


        Transform targePos = !_from.defaultPosition ? trashPoint : _from.defaultPosition;
        while (targePos != null && _from != null && Vector2.Distance(_from.transform.position, targePos.position) > 0.05f)
        {
            _from.transform.position = Vector2.Lerp(_from.transform.position, targePos.position, Time.deltaTime * 7f);
            yield return new WaitForEndOfFrame();
        }

        _from.GetComponent<BoxCollider2D>().enabled = true;
        StaticParams.SetLayer(_from.transform, "Background");
        _from.currentState = FoodState.none;
    }

    public IEnumerator IEPlaceFood(Scene8_Food _from, Transform _to, string _layer)
    {
        //Сразу ставим ему лаер он повыше, а после анимации обратно
        StaticParams.SetLayer(_from.transform, "up1");

        SFX.Play("Zvyk zaleta", 0.3f);

        while (_to != null && Vector2.Distance(_from.transform.position, _to.position) > 0.01f)
        {
            _from.transform.position = Vector2.Lerp(_from.transform.position, _to.position, Time.deltaTime * 5f);
            yield return new WaitForEndOfFrame();
        }

        if (_to == null)
            yield break;

        StaticParams.SetLayer(_from.transform, _layer);

    }

    void SetOrderInLayer(Transform _Obj, int _sortingorder)
    {
        if (_Obj)
        {
            SpriteRenderer[] allChilds = _Obj.GetComponentsInChildren<SpriteRenderer>(true);
            foreach (SpriteRenderer _sl in allChilds)
            {
                _sl.sortingOrder = _sortingorder;
            }
        }
    } 
    #endregion
}
