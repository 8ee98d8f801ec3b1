/*
 * A payment minigame built on DragGame. The player drags coins onto a target until their values
 * add up exactly to a random price. Process frames the camera by aspect ratio, fades in, reframes,
 * and starts the drag round. OnDropMoney then judges each correct drop against the shared price
 * and currentDeposit: an exact total fades to Scene2_End, a short total keeps the coin and
 * respawns a copy, and an overshoot is shown briefly and then undone.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Scene2 : DragGame
{
    private PlayerController pepaController;
    private TextMesh textPrice;
    private TextMesh TextCurrentDeposit;
    private int price;
    private int currentDeposit;
    private GameObject go1;
    private GameObject go2;

    /// <summary>
    /// Public, but Start always overwrites it from PlayerPrefs.
    /// </summary>
    public bool controlIsHard;

    void Awake()
    {
        pepaController = GameObject.Find("Pepa").GetComponent<PlayerController>();
        textPrice = GameObject.Find("TextPrice").GetComponent<TextMesh>();
        TextCurrentDeposit = GameObject.Find("TextCurrentDeposit").GetComponent<TextMesh>();
        // The int overload excludes the upper bound, so the price is 5 to 19.
        price = UnityEngine.Random.Range(5, 20);
    }

    void Start()
    {
        // A stored 0, or a missing key (which GetInt reads as 0), selects hard control; any other
        // value selects easy.
        controlIsHard = PlayerPrefs.GetInt("controlIsHard") == 0;

        StartCoroutine(Process());
    }

    #region suscribe
    void OnEnable()
    {
        // Handlers attach while enabled and detach on disable. OnDropCorrect is the only one that
        // changes the deposit.
        OnDropCorrect += OnDropMoney;
        OnHelperFirst += DragGame_OnHelperFirst;
        OnHelperSecond += DragGame_OnHelperSecond;
        OnDropWrongNoPar += DragGame_OnDropWrongNoPar;
        OnReturnedBack += DragGame_OnReturnedBack;
    }

    void OnDisable()
    {
        OnDropCorrect -= OnDropMoney;
        OnHelperFirst -= DragGame_OnHelperFirst;
        OnHelperSecond -= DragGame_OnHelperSecond;
        OnDropWrongNoPar -= DragGame_OnDropWrongNoPar;
        OnReturnedBack -= DragGame_OnReturnedBack;
    }

    private void DragGame_OnReturnedBack(DragGame_Child element)
    {
    }

    private void DragGame_OnDropWrongNoPar()
    {
    }

    private void DragGame_OnHelperSecond()
    {
    }

    private void DragGame_OnHelperFirst()
    {
        SoundEffectsController.StopAnd_Play_By_Name_Once("hp-3");
    }

    #endregion

    void Update()
    {
        if (controlIsHard)
            base.UpdateHard();
        else
            base.UpdateEasy();
    }

    //DROP SCENE
    private void OnDropMoney(DragGame_Child _DragGame_Child, DragGame_Parent _DragGame_Parent)
    {
        // Example: with price 12 and deposit 5, a 5-coin gives 10, which is below 12, so play
        // continues. A 2-coin then reaches 12 and completes the scene; a 5-coin instead would give
        // 15 and be rejected.
        int new_sum = currentDeposit + _DragGame_Child.objValue;
        Debug.Log(_DragGame_Child.name + "  " + new_sum);

        if (new_sum == price)
        {
            currentDeposit = new_sum;
            RefreshText();
            SoundEffectsController.StopAnd_Play_By_Name_Random("hp-15", "hp-19", "hp-21", "hp-41", "hp-42", "hp-43");
            SFX.Play("открывает книги, дает деньги");
            StartCoroutine(Completed());
        }
        else if (new_sum < price)
        {
            // Re-arms the drag round with the same arguments Process uses, so further coins can be
            // dropped.
            OverrideLevelParams(1, false, string.Empty, pepaController);
            StartGame();
            currentDeposit = new_sum;
            // Clones the coin's prefab at the dragged coin's default position, so the same
            // denomination stays available.
            SpawnMoney(_DragGame_Child);
            RefreshText();
            SoundEffectsController.StopAnd_Play_By_Name_Random("hp-15", "hp-19", "hp-21", "hp-41", "hp-42", "hp-43");
            SFX.Play("открывает книги, дает деньги");
        }
        else if (new_sum > price)
        {
            SoundEffectsController.StopAnd_Play_By_Name_Random("hp-4", "hp-5");
            // The deposit is not changed here; TooMuchMoney adds the value and then removes it
            // after timed delays.
            StartCoroutine(TooMuchMoney(_DragGame_Child, _DragGame_Child.objValue));
        }
    }

    private IEnumerator Completed()
    {
        yield return new WaitForSeconds(1f);
        StartCoroutine(StaticParams.AutoFade("Scene2_End"));
    }

    private void AnalyseAction()
    {
    }

    private IEnumerator Process()
    {
        #region Camera target and scale
        CameraController.instance.moveAllowed = true;
        // Aspect thresholds are tested from widest to narrowest. The 1.7 and 1.5 branches use the
        // same values, and anything below 1.5 (4:3 is about 1.33) gets scale 4.53.
        if (Camera.main.aspect >= 2f)
        { 
            CameraController.instance.SetTarget(Vector2.zero);
            CameraController.instance.SetScale(3f);
        }
        else if (Camera.main.aspect >= 1.7) //FULL HD
        {
             CameraController.instance.SetTarget(Vector2.zero);
             CameraController.instance.SetScale(3.58f);
        }
        else if (Camera.main.aspect >= 1.5) //3.2
        {
            CameraController.instance.SetTarget(Vector2.zero);
            CameraController.instance.SetScale(3.58f);
        }
        else
        {
            CameraController.instance.SetTarget(Vector2.zero);
            CameraController.instance.SetScale(4.53f);
        }
        #endregion
        // Drawn before the fade-in, so the text already reads "0 < price" when the scene appears.
        RefreshText();
        //GLOBAL FADE
        StartCoroutine(StaticParams.AutoFade());
        yield return new WaitForSeconds(1.2f);

        #region Camera target and scale
        // After 1.2 s the camera reframes. Only the narrowest branch uses a different target
        // point.
        if (Camera.main.aspect >= 2f)
        {
            CameraController.instance.SetTarget(0.78f, -1.17f);
            CameraController.instance.SetScale(2.78f);
        }
        else if (Camera.main.aspect >= 1.7) //FULL HD
        {
            CameraController.instance.SetTarget(0.78f, -1.17f);
            CameraController.instance.SetScale(3.08f);
        }
        else if (Camera.main.aspect >=1.5) //3.2
        {
            CameraController.instance.SetTarget(0.78f, -1.17f);
            CameraController.instance.SetScale(3.08f);
        }
        else //4.3
        {
            Debug.Log("4:3");
            CameraController.instance.SetTarget(1.75f, -0.74f);
            CameraController.instance.SetScale(3.4f);
        }
        #endregion
        yield return new WaitForSeconds(1.2f);
        SoundEffectsController.StopAnd_Play_By_Name_Once("hp-3");
        OverrideLevelParams(1, false, string.Empty, pepaController);
        StartGame();
    }

    private void RefreshText()
    {
        // The sorting order is forced to 10 on every refresh, not only once.
        TextCurrentDeposit.GetComponent<MeshRenderer>().sortingOrder = 10;
        // The three branches cover every ordering. Only equality replaces the numbers with a fixed
        // string; the over-price case is red and the others are blue.
        if (currentDeposit < price)
        {
            TextCurrentDeposit.GetComponent<Animator>().Play("TextAnimOK");
            TextCurrentDeposit.text = currentDeposit + " < " + price;
            TextCurrentDeposit.color = new Color32(0, 0, 255, 255);
        }
        else if (currentDeposit > price)
        {
            TextCurrentDeposit.GetComponent<Animator>().Play("TextAnimOK");
            TextCurrentDeposit.text = currentDeposit + " > " + price;
            TextCurrentDeposit.color = new Color32(255, 0, 0, 255);
        }
        else if (currentDeposit == price)
        {
            TextCurrentDeposit.GetComponent<Animator>().Play("TextAnimOK");
            TextCurrentDeposit.text = "好的";
            TextCurrentDeposit.color = new Color32(0, 0, 255, 255);
        }
    }

    private IEnumerator TooMuchMoney(DragGame_Child _DragGame_Child, int _moneyToAdd)
    {
        // Example: price 12, deposit 10, coin 5. After 1.5 s the text shows "15 > 12" in red and
        // the coin plays "coinBack"; 1.5 s later the deposit returns to 10 and the text reads "10
        // < 12".
        yield return new WaitForSeconds(1.5f);
        currentDeposit += _moneyToAdd;
        RefreshText();
        _DragGame_Child.GetComponent<Animator>().Play("coinBack");
        yield return new WaitForSeconds(1.5f);
        currentDeposit -= _moneyToAdd;
        RefreshText();
        // The coin's sorting and collider are restored and its Animator is turned off so it can be
        // dragged again, and then the round is re-armed.
        StartCoroutine(MoveBack(_DragGame_Child.transform));
        _DragGame_Child.ReturnDefault__OrderInLayer();
        _DragGame_Child.ReturnDefault__SortingLayer();
        _DragGame_Child.GetComponent<Animator>().enabled = false;
        _DragGame_Child.GetComponent<BoxCollider2D>().enabled = true;
        OverrideLevelParams(1, false, string.Empty, pepaController);
        StartGame();
    }

    /// <summary>
    /// Each frame moves the coin by deltaTime*5 of the remaining gap, so the approach slows and the
    /// loop stops within 0.005 units. Assigning a Vector2 to position also sets z to 0. On arrival
    /// the coin's Animator is enabled and plays "coin".
    /// </summary>
    public override IEnumerator MoveToCorrectPlace(Transform _from, Transform _to)
    {
        do
        {
            _from.position = Vector2.Lerp(_from.position, _to.position, Time.deltaTime * 5);
            yield return new WaitForEndOfFrame();
        } while (Vector2.Distance(_from.position, _to.position) > 0.005f);
        _from.GetComponent<DragGame_Child>().ReturnDefault__OrderInLayer();
        _from.GetComponent<DragGame_Child>().ReturnDefault__SortingLayer();
        _from.GetComponent<Animator>().enabled = true;
        _from.GetComponent<Animator>().Play("coin");
    }

    private void SpawnMoney(DragGame_Child _oldMoney)
    {
        // The prefab is looked up under "Scene2/" plus the dragged object's name, so each coin
        // name must match a Resources prefab. Renaming the clone to the prefab name drops
        // "(Clone)", so later copies of it resolve the same way.
        GameObject go = Resources.Load<GameObject>("Scene2/" + _oldMoney.name);
        GameObject newMoney =
            GameObject.Instantiate(go, _oldMoney.defaultPosition, Quaternion.identity);
        newMoney.name = go.name;
    }
}
