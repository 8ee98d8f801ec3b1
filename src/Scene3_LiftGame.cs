/*
 * Runs the lift mini-game: five rounds in which a family group rides the lift to its floor after
 * the player taps the matching button. Start gathers the LayerWorker objects and starts two
 * coroutines: a depth-sorting loop, and Process, which runs SmallGame for each group in turn and
 * waits on the shared isGame flag between rounds. Update reads clicks only while isGame is set,
 * and a correct click sets isChoiceDone. That releases SmallGame to animate the ride, count floors
 * and walk the group out. After the last round Process hands off to StaticParams.Photo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Scene3_LiftGame : MonoBehaviour
{
    // персонажи
    PlayerController pepaController;
    PlayerController georgeController;
    PlayerController mamaController;
    PlayerController papaController;
    PlayerController Leo_sonController;
    PlayerController Cat_papaController;
    PlayerController Dog_sonController;
    PlayerController Cat_daughterController;
    PlayerController Dog_grandpaController;
    PlayerController Pig_grandpaController;
    PlayerController Leo_grandpa;
    PlayerController Dog_grandmaController;
    PlayerController Cat_grandmaController;
    PlayerController Jiraffe_mama;
    PlayerController Jiraffe_son;


    /// <summary>
    /// Floor the current round must reach. SmallGame sets it, and Update and GetCurrentButton
    /// compare button numbers against it.
    /// </summary>
    int targetHit = 0;

    Animator animLift;

    TextMesh textFloorNumber;

    List<LayerWorker> list_LayerElements = new List<LayerWorker>();

    /// <summary>
    /// Shown floor. It starts at 1, only rises, and carries over between rounds, so each ride
    /// counts up from the previous target.
    /// </summary>
    int currentFloor = 1;

    /// <summary>
    /// isGame stays true for the whole of a SmallGame run and gates input in Update. isChoiceDone
    /// is cleared at round start and set only by a correct click.
    /// </summary>
    bool isGame = false, isChoiceDone = false;

    List<Scene3_Lift_OnButtons> list_LiftButtonsParams = new List<Scene3_Lift_OnButtons>();

    void Awake()
    {
        pepaController = GameObject.Find("Pepa").GetComponent<PlayerController>();
        georgeController = GameObject.Find("George").GetComponent<PlayerController>();
        mamaController = GameObject.Find("Hippo_mama").GetComponent<PlayerController>();
        papaController = GameObject.Find("Hippo_papa").GetComponent<PlayerController>();
        Leo_sonController = GameObject.Find("Leo_son").GetComponent<PlayerController>();
        Cat_papaController = GameObject.Find("Cat_papa").GetComponent<PlayerController>();
        Dog_sonController = GameObject.Find("Dog_son").GetComponent<PlayerController>();
        Cat_daughterController = GameObject.Find("Cat_daughter").GetComponent<PlayerController>();
        Dog_grandpaController = GameObject.Find("Dog_grandpa").GetComponent<PlayerController>();
        Pig_grandpaController = GameObject.Find("Pig_grandpa").GetComponent<PlayerController>();
        Leo_grandpa = GameObject.Find("Leo_grandpa").GetComponent<PlayerController>();
        Dog_grandmaController = GameObject.Find("Dog_grandma").GetComponent<PlayerController>();
        Cat_grandmaController = GameObject.Find("Cat_grandma").GetComponent<PlayerController>();
        Jiraffe_mama = GameObject.Find("Jiraffe_mama").GetComponent<PlayerController>();
        Jiraffe_son = GameObject.Find("Jiraffe_son").GetComponent<PlayerController>();

        textFloorNumber = GameObject.Find("FloorNumber").GetComponent<TextMesh>();

        foreach (Scene3_Lift_OnButtons li in FindObjectsOfType<Scene3_Lift_OnButtons>())
            list_LiftButtonsParams.Add(li);

        animLift = GameObject.Find("Lift").GetComponent<Animator>();

        // Text meshes under ButtonsPanel get a sorting order one above the LiftGame_1 sprite, so
        // the button digits draw over it.
        int so_hole = GameObject.Find("LiftGame_1").GetComponent<SpriteRenderer>().sortingOrder;

        foreach (TextMesh tm in GameObject.Find("ButtonsPanel").GetComponentsInChildren<TextMesh>())
        {
            tm.GetComponent<Renderer>().sortingOrder = so_hole + 1;
        }
    }

    IEnumerator Process()
    {
        CameraController.instance.AllowMove(true);
        CameraController.instance.SetSpeedMove(4);
        CameraController.instance.SetSpeedScale(4);
        CameraController.instance.SetTarget(0, 0);
        CameraController.instance.SetScale(5);

        textFloorNumber.text = currentFloor.ToString();

        // StartCoroutine runs SmallGame up to its first yield at once, so isGame is already true
        // when the WaitWhile below is first checked. Targets rise (3, 5, 7, 9, 11) because the
        // floor counter only climbs.
        StartCoroutine(SmallGame(Jiraffe_mama, 3, new PlayerController[] { Jiraffe_mama, Jiraffe_son }));
        yield return new WaitWhile(() => isGame);

        StartCoroutine(SmallGame(Leo_grandpa, 5, new PlayerController[] { Leo_grandpa, Leo_sonController }));
        yield return new WaitWhile(() => isGame);

        StartCoroutine(SmallGame(Dog_sonController, 7, new PlayerController[] { Dog_grandmaController, Dog_grandpaController, Dog_sonController }));
        yield return new WaitWhile(() => isGame);

        StartCoroutine(SmallGame(Cat_daughterController, 9, new PlayerController[] { Cat_daughterController, Cat_grandmaController, Cat_papaController }));
        yield return new WaitWhile(() => isGame);

        StartCoroutine(SmallGame(pepaController, 11, new PlayerController[] { pepaController, mamaController, papaController, georgeController }));
        yield return new WaitWhile(() => isGame);

        yield return new WaitForEndOfFrame();

        StartCoroutine(StaticParams.Photo("Scene3", "Scene5"));

        yield break;
    }

    /// <summary>
    /// Plays one round. _pc speaks the target button's phrase, and the camera zooms onto the panel
    /// while the hint repeats. After a correct click the lift rides to _target and opens. Every
    /// character in _chars walks out, then the door closes and isGame is cleared.
    /// </summary>
    IEnumerator SmallGame(PlayerController _pc, int _target, PlayerController[] _chars)
    {
        isGame = true;
        isChoiceDone = false;
        targetHit = _target;
        ChangeDecoration();

        // WaitWhile re-evaluates the call every frame and moves on once it returns false.
        yield return new WaitWhile(() => Pig_grandpaController.TalkDelayed("m-8"));

        yield return new WaitWhile(() => _pc.TalkDelayed(GetCurrentButton().phrase));

        // Ждем выбора, в процессе выбора будет помощь
        CameraController.instance.SetTarget("PanelLookAtPoint");
        CameraController.instance.SetScale(1.35f);
        GetComponent<Animator>().applyRootMotion = true;

        StartHelperThing(GetCurrentButton());
        yield return new WaitWhile(() => isChoiceDone == false);

        StopHelperThing();

        CameraController.instance.SetTarget(0, 0);

        CameraController.instance.SetScale(5);

        yield return new WaitForSeconds(2);

        GetComponent<Animator>().applyRootMotion = false;
        GetComponent<Animator>().SetBool("move", true);

        yield return new WaitForEndOfFrame();
        SoundEffectsController.Play_By_Name("lift_move");

        GetComponent<Animator>().Play("Lift_Camera_Stop");

        // Поехали до нужного этажа
        do
        {
            // Each pass waits 3 s and raises the floor by one. Starting on floor 3 with target 5,
            // it runs twice and shows 4, then 5.
            yield return new WaitForSeconds(3);
            currentFloor++;
            // Меняем номер на табло
            textFloorNumber.text = currentFloor.ToString();
        }
        while (currentFloor != targetHit);

        SoundEffectsController.StopAll();
        SoundEffectsController.StopAnd_Play_By_Name_Once("lift_open");
        animLift.SetBool("isOpen", true);
        GetComponent<Animator>().SetTrigger("stop");
        GetComponent<Animator>().SetBool("move", false);

        // Дверь лифта открывается
        yield return new WaitForSeconds(0.4f);

        yield return new WaitForSeconds(2.5f);

        // Only the round whose speaker has playerType pEpa gets the two extra lines before
        // leaving.
        if (_pc.playerType == PlayerType.pEpa)
        {
            yield return new WaitWhile(() => _pc.Talk("hp-117"));

            yield return new WaitForEndOfFrame();

            yield return new WaitWhile(() => Pig_grandpaController.Talk("m-11"));
        }

        // Each character first gets a walk to PointLiftOut at 0.6, then the two further points are
        // queued, so the whole group leaves along the same three-point path.
        foreach (PlayerController pc in _chars)
            pc.Walk("PointLiftOut", 0.6f);

        foreach (PlayerController pc in _chars)
            pc.WalkAddQueue("PointLiftOut (1)");

        foreach (PlayerController pc in _chars)
            pc.WalkAddQueue("PointLiftOut (2)");

        // Ждем когда все перейдут

        yield return new WaitWhile(() => GroupWalkCheck(_chars));

        // The door closes only after GroupWalkCheck reports that no character's WalkCheck is still
        // true.
        SoundEffectsController.StopAnd_Play_By_Name_Once("lift_Close");
        animLift.SetBool("isOpen", false);

        yield return new WaitForSeconds(2.5f);

        // Clearing the flag lets Process start the next round and stops Update from taking clicks.
        isGame = false;

        yield break;
    }

    /// <summary>
    /// Every 0.35 s, sorts the LayerWorker list by descending y and assigns orders in steps of 20,
    /// so objects lower on screen draw on top. For example, y values 2, 0 and -1 get orders 0, 20
    /// and 40.
    /// </summary>
    IEnumerator LayerWork()
    {
        while (true)
        {
            list_LayerElements.Sort(
               delegate (LayerWorker us1, LayerWorker us2)
               {
                   return us2.transform.position.y.CompareTo(us1.transform.position.y);
               }
            );

            for (int i = 0; i < list_LayerElements.Count; i++)
            {
                list_LayerElements[i].SetTemp__OrderInLayer(i * 20);
            }

            yield return new WaitForSeconds(0.35f);
        }
    }

    private void Update()
    {
        if (isGame && Input.GetMouseButtonDown(0))
        {
            // A zero-length ray works as a point test: it returns the collider under the cursor in
            // world space, using the Camera on this same object.
            RaycastHit2D ray = Physics2D.Raycast(GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (ray.collider != null && ray.collider.GetComponent<Scene3_Lift_OnButtons>())
            {
                SFX.Play("кнопка лифта");

                // Проверка нажатой кнопки лифта
                if (ray.collider.GetComponent<Scene3_Lift_OnButtons>().number == targetHit)
                {
                    // A button whose number matches targetHit counts as correct. Pepa says one of
                    // these lines, and isChoiceDone releases SmallGame.
                    Debug.Log("correct");
                    StartCoroutine(StaticParams.Say(pepaController, new string[] { "hp-41", "hp-42", "hp-43", "hp-44", "hp-45", "hp-46", "hp-47" }));
                    isChoiceDone = true;
                }
                else
                {
                    // A wrong button only plays a different line set, and the round keeps waiting
                    // for a correct click.
                    StartCoroutine(StaticParams.Say(pepaController, new string[] { "hp-38", "hp-39", "hp-40", "hp-48", "hp-49", "hp-50", "hp-51" }));
                }
            }
        }
    }

    /// <summary>
    /// The list is filled once here, before LayerWork first sorts it.
    /// </summary>
    void Start()
    {
        foreach (LayerWorker s in FindObjectsOfType<LayerWorker>())
            list_LayerElements.Add(s);

        StartCoroutine(LayerWork());

        StartCoroutine(Process());
    }

    /// <summary>
    /// Counts the characters whose WalkCheck returns true and reports true while at least one
    /// remains. WaitWhile therefore holds until every one returns false.
    /// </summary>
    bool GroupWalkCheck(PlayerController[] _chars)
    {
        int cannotMove = 0;
        foreach (PlayerController pc in _chars)
            if (pc.WalkCheck() == true)
                cannotMove++;

        return cannotMove > 0;
    }

    /// <summary>
    /// Handle of the running hint coroutine, kept so it can be stopped.
    /// </summary>
    IEnumerator helperThing;

    void StartHelperThing(Scene3_Lift_OnButtons _thing)
    {
        if (helperThing != null) // Если уже есть запущенный процесс, то убиваем его
            StopCoroutine(helperThing);
        helperThing = HelperThing(_thing);
        StartCoroutine(helperThing);
    }

    public void StopHelperThing()
    {
        if (helperThing != null) // Если уже есть запущенный процесс, то убиваем его
            StopCoroutine(helperThing);
    }

    /// <summary>
    /// After one frame, replays the button's hint animation every 5 s until StopHelperThing stops
    /// it.
    /// </summary>
    IEnumerator HelperThing(Scene3_Lift_OnButtons _thing)
    {
        yield return new WaitForEndOfFrame();
        while (true)
        {
            _thing.HelperPlayAnim();

            yield return new WaitForSeconds(5);
        }
    }

    /// <summary>
    /// Returns the first button whose number equals targetHit, or null. SmallGame and
    /// ChangeDecoration use the result without a null check, so every target must match a button in
    /// the scene.
    /// </summary>
    Scene3_Lift_OnButtons GetCurrentButton()
    {
        foreach (Scene3_Lift_OnButtons _button in list_LiftButtonsParams)
        {
            if (_button.number == targetHit)
                return _button;
        }
        return null;
    }

    /// <summary>
    /// Turns off every button's door decoration, skipping buttons without one, then turns on the
    /// current target's decoration.
    /// </summary>
    void ChangeDecoration()
    {
        foreach (Scene3_Lift_OnButtons _button in list_LiftButtonsParams)
        {
            if (_button.goDoorDecoration)
                _button.goDoorDecoration.SetActive(false);
        }

        GetCurrentButton().goDoorDecoration.SetActive(true);
    }
}
