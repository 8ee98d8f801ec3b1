/*
 * Runs a 2D drag-and-drop matching game from mouse input, where a DragGame_Child piece counts as
 * placed when it lands on a DragGame_Parent with the same number. UpdateHard and UpdateEasy are
 * per-frame entry points that another script must call, since neither is a Unity message.
 * UpdateHard lets the player drag a piece and checks the target on release, while UpdateEasy sends
 * a clicked piece straight to the first matching parent. partsLeft counts the pieces still to
 * place, and the game ends with OnGameFinished when it reaches zero. Coroutines ease pieces to
 * their target or back home, and a helper coroutine raises two hint events on a timer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DragGame : MonoBehaviour

{
    /// <summary>
    /// Stored by the four-argument OverrideLevelParams overload.
    /// </summary>
    PlayerController pepaController_base;
    /// <summary>
    /// EVENTS
    /// </summary>

    public delegate void DropCorrect(DragGame_Child element, DragGame_Parent parent);
    /// <summary>
    /// Raised on each correct placement, with the piece and the parent it matched.
    /// </summary>
    public static event DropCorrect OnDropCorrect;

    public delegate void DropWrong();
    /// <summary>
    /// Raised in hard mode when a piece is released over a parent whose number differs; it uses the
    /// DropCorrect signature, so subscribers get both the piece and that parent.
    /// </summary>
    public static event DropCorrect OnDropWrong;
    /// <summary>
    /// Raised in easy mode when the clicked piece matches no parent in the scene.
    /// </summary>
    public static event DropWrong OnDropWrongNoPar;

    public delegate void GameFinished();
    /// <summary>
    /// Raised when partsLeft is zero during an update; game is cleared first, so later updates skip
    /// it.
    /// </summary>
    public static event GameFinished OnGameFinished;

    public delegate void dDropReturnedBack(DragGame_Child element);
    /// <summary>
    /// Raised by MoveBack once a returning piece reaches its default position.
    /// </summary>
    public static event dDropReturnedBack OnReturnedBack;

    /// <summary>
    /// END
    /// </summary>

    public bool game;

    /// <summary>
    /// The piece held in hard mode. Easy mode overwrites it on every click, with null when nothing
    /// is hit.
    /// </summary>
    public Transform hit;

    /// <summary>
    /// True from pickup in hard mode until the mouse button is released.
    /// </summary>
    public bool pressed;

    /// <summary>
    /// Pieces still to place. The game ends only at exactly zero, so a negative count would neither
    /// play nor finish.
    /// </summary>
    int partsLeft;

    /// <summary>
    /// When true, a clicked object qualifies if its name contains nameChild rather than by having a
    /// DragGame_Child, but its DragGame_Child is still read right after.
    /// </summary>
    bool isGetByName;
    string nameChild;

    public delegate void delHelper();
    public static event delHelper OnHelperFirst;
    public static event delHelper OnHelperSecond;

    /// <summary>
    /// Seconds for each of the two waits in one Helper cycle.
    /// </summary>
    byte helperDelay = 5;

    float helperTimer;
    /// <summary>
    /// Handle of the running Helper coroutine, kept so RunHelper and StopHelper can stop it.
    /// </summary>
    IEnumerator ieHelper;

    void Start()
    {
        InitLayers();
    }

    /// <summary>
    /// Sets fixed sorting layers, and one sort order, on named objects through StaticParams.
    /// </summary>
    void InitLayers()
    {
        StaticParams.SetLayer("Hippo_mama", "up2");
        StaticParams.SetLayer("Hippo_papa", "up1");

        StaticParams.SetLayer("Pepa", "up4");
        StaticParams.SetLayer("George", "up5");
        StaticParams.SetOrderInLayer("George", 20);
    }

    /// <summary>
    /// Level parameters should be set with OverrideLevelParams first, because with partsLeft at
    /// zero the first update ends the game.
    /// </summary>
    public virtual void StartGame()
    {
        game = true;
        RunHelper();
    }

    /// <summary>
    /// Stores the level settings and the player controller; the three-argument overload below
    /// leaves the controller unchanged.
    /// </summary>
    public virtual void OverrideLevelParams(int _partsLeft, bool _isGetByName, string _nameChild, PlayerController _pepaControler)
    {
        partsLeft = _partsLeft;
        nameChild = _nameChild;
        isGetByName = _isGetByName;
        pepaController_base = _pepaControler;
    }

    public virtual void OverrideLevelParams(int _partsLeft, bool _isGetByName, string _nameChild)
    {
        partsLeft = _partsLeft;
        nameChild = _nameChild;
        isGetByName = _isGetByName;
    }

    /// <summary>
    /// Hard mode: press to pick up, hold to drag, release to drop. Only a piece that is not
    /// returning home and is in defaultState can be picked up.
    /// </summary>
    public void UpdateHard()
    {
        if (game)
        {
            HelperUpdate();

            if (partsLeft > 0)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    // A raycast with zero direction reports the collider at the cursor point
                    // itself.
                    RaycastHit2D hit2 = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

                    if (hit2.transform)
                    {

                        if ((isGetByName ? hit2.transform.name.Contains(nameChild) : hit2.transform.GetComponent<DragGame_Child>())
                            && (hit2.transform.GetComponent<DragGame_Child>().busyBack == false)
                            && hit2.transform.GetComponent<DragGame_Child>().currentState == DragGame_Child_State.defaultState)
                        {
                            hit = hit2.transform;
                            Debug.Log("hit.GetComponent<DragGame_Child>().currentState  " + hit.GetComponent<DragGame_Child>().currentState);
                            pressed = true;

                            // Disabling the held piece's collider lets the release raycast find
                            // the parent under it instead of the piece.
                            hit.GetComponent<BoxCollider2D>().enabled = false;

                            hit.GetComponent<DragGame_Child>().SetTemp__OrderInLayer();

                            hit.GetComponent<DragGame_Child>().SetTemp__SortingLayer();

                            hit.GetComponent<DragGame_Child>().SetState(DragGame_Child_State.drag);
                        }
                    }
                }


                if (Input.GetMouseButton(0))
                {
                    Vector2 selectedPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                    if (hit && hit.GetComponent<DragGame_Child>())
                    {
                        // The piece covers 5*deltaTime of the remaining gap each frame, about 8%
                        // at 60 fps, so it trails the cursor.
                        hit.transform.position = Vector2.Lerp(hit.transform.position, selectedPos, Time.deltaTime * 5);
                    }
                }

                if (Input.GetMouseButtonUp(0))
                {
                    pressed = false;
                    RaycastHit2D hit2 = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

                    // On a matching parent the piece is sent there, counted, marked placed and the
                    // hint timer restarts; clearing hit keeps the wrong-drop branch below from
                    // running.
                    if (hit2.collider && hit2)
                    {
                        if (hit2.transform.GetComponent<DragGame_Parent>())
                        {
                            if (CheckIsDropCorrect(hit2.collider.GetComponent<DragGame_Parent>(), hit))
                            {
                                StartCoroutine(MoveToCorrectPlace(hit.transform, hit2.transform));
                                partsLeft--;
                                hit.GetComponent<DragGame_Child>().placed = true;

                                hit.GetComponent<DragGame_Child>().SetState(DragGame_Child_State.dropCorrect);
                                hit.GetComponent<DragGame_Child>().DropCorret(hit2.transform.GetComponent<DragGame_Parent>());


                                OnDropCorrect(hit.GetComponent<DragGame_Child>(), hit2.transform.GetComponent<DragGame_Parent>());

                                hit = null;

                                RunHelper();
                            }
                        }


                    }

                    // A piece still held here was not placed. It gets its collider back and
                    // returns home, and OnDropWrong fires only if it was released over a parent.
                    if (hit)
                    {
                        if (hit.GetComponent<DragGame_Child>())
                        {
                            if (!hit.GetComponent<DragGame_Child>().placed)
                            {
                                hit.GetComponent<DragGame_Child>().SetState(DragGame_Child_State.dropWrong);
                                hit.GetComponent<BoxCollider2D>().enabled = true;
                                StartCoroutine(MoveBack(hit));

                                if (hit2.collider && hit2.collider.GetComponent<DragGame_Parent>() != null)
                                {
                                    if (OnDropWrong != null)
                                    {
                                        OnDropWrong(hit.GetComponent<DragGame_Child>(), hit2.transform.GetComponent<DragGame_Parent>());
                                    }
                                }

                                hit = null;
                                Debug.Log("dropWrong");
                            }

                        }

                    }


                }
            }
            else if (partsLeft == 0)
            {
                // Reached on the update after the last placement, because partsLeft is checked
                // before input is read.
                game = false;
                if (OnGameFinished != null)
                {
                    OnGameFinished();
                }
            }
        }


    }


    /// <summary>
    /// Easy mode: one click on a qualifying piece that is not returning searches every
    /// DragGame_Parent and sends it to the first one with the same number. There is no dragging and
    /// no state check, and a click with no match only raises OnDropWrongNoPar.
    /// </summary>
    public virtual void UpdateEasy()
    {
        if (game)
        {
            HelperUpdate();

            if (partsLeft > 0)
            {
                if (Input.GetMouseButtonDown(0))
                {

                    RaycastHit2D hit2 = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

                    hit = hit2.transform;

                    if (hit)
                    {
                        if ((isGetByName ? hit.name.Contains(nameChild) : hit.GetComponent<DragGame_Child>()) && hit.GetComponent<DragGame_Child>().busyBack == false)
                        {

                            bool containValue = false;

                            //take all Parents
                            foreach (DragGame_Parent item in GameObject.FindObjectsOfType<DragGame_Parent>())
                            {
                                //check if can drop
                                if (CheckIsDropCorrect(item, hit.transform))
                                {
                                    // The collider is never re-enabled for a placed piece, so
                                    // later clicks cannot select it again.
                                    hit.GetComponent<BoxCollider2D>().enabled = false;

                                    hit.GetComponent<DragGame_Child>().SetTemp__OrderInLayer();


                                    hit.GetComponent<DragGame_Child>().SetTemp__SortingLayer();


                                    DragGame_Parent workingParent = item;

                                    StartCoroutine(MoveToCorrectPlace(hit.transform, workingParent.transform));
                                    partsLeft--;
                                    hit.GetComponent<DragGame_Child>().placed = true;

                                    hit.GetComponent<DragGame_Child>().SetState(DragGame_Child_State.dropCorrect);
                                    hit.GetComponent<DragGame_Child>().DropCorret(workingParent.transform.GetComponent<DragGame_Parent>());


                                    OnDropCorrect(hit.GetComponent<DragGame_Child>(), workingParent.transform.GetComponent<DragGame_Parent>());

                                    RunHelper();
                                    containValue = true;

                                    // Stopping at the first match counts the piece once, even if
                                    // several parents share its number.
                                    break;


                                }
                            }

                            if (!containValue)
                            {
                                OnDropWrongNoPar();

                            }





                        }


                    }



                }
            }
            else if (partsLeft == 0)
            {
                game = false;
                if (OnGameFinished != null)
                {
                    OnGameFinished();
                }
                else
                {
                    Debug.LogWarning("OnGameFinished event has no subscribers");
                }

            }
        }

    }

    public virtual void HelperUpdate()
    {
        helperTimer += Time.deltaTime;
    }

    /// <summary>
    /// Returns true only when both objects exist, the transform has a DragGame_Child and the
    /// numbers are equal, e.g. child 3 on parent 3. Note that hit2 is the parent and hit is the
    /// piece here.
    /// </summary>
    public virtual bool CheckIsDropCorrect(DragGame_Parent hit2, Transform hit)
    {
        if (hit && hit2 && hit2.GetComponent<DragGame_Parent>() && hit.GetComponent<DragGame_Child>())
        {
            if (hit2.number == hit.GetComponent<DragGame_Child>().number)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Each frame the gap shrinks by about a 5*deltaTime fraction until it is under 0.005 units,
    /// then the piece's saved sort orders and layers come back. The piece keeps its collider
    /// disabled.
    /// </summary>
    public virtual IEnumerator MoveToCorrectPlace(Transform _from, Transform _to)
    {
        Debug.Log("222");
        do
        {
            _from.position = Vector2.Lerp(_from.position, _to.position, Time.deltaTime * 5);
            yield return new WaitForEndOfFrame();
        } while (Vector2.Distance(_from.position, _to.position) > 0.005f);

        _from.GetComponent<DragGame_Child>().ReturnDefault__OrderInLayer();
        _from.GetComponent<DragGame_Child>().ReturnDefault__SortingLayer();

    }

    /// <summary>
    /// busyBack blocks pickup during the trip. The piece eases to defaultPosition until it is
    /// within 0.05 units, then gets back its sorting and defaultState, and OnReturnedBack is
    /// raised. Assigning a Vector2 position sets z to 0.
    /// </summary>
    public virtual IEnumerator MoveBack(Transform _objectToMove)
    {
        _objectToMove.GetComponent<DragGame_Child>().placed = false;
        _objectToMove.GetComponent<DragGame_Child>().busyBack = true;
        do
        {
            _objectToMove.transform.position = Vector2.Lerp(_objectToMove.transform.position, _objectToMove.GetComponent<DragGame_Child>().defaultPosition, Time.deltaTime * 5);

            yield return new WaitForEndOfFrame();
        } while (Vector2.Distance(_objectToMove.transform.position, _objectToMove.GetComponent<DragGame_Child>().defaultPosition) > 0.05f);




        _objectToMove.GetComponent<DragGame_Child>().busyBack = false;


        _objectToMove.GetComponent<DragGame_Child>().ReturnDefault__OrderInLayer();


        _objectToMove.GetComponent<DragGame_Child>().ReturnDefault__SortingLayer();

        _objectToMove.GetComponent<DragGame_Child>().SetState(DragGame_Child_State.defaultState);

        if (OnReturnedBack != null)
        {
            OnReturnedBack(_objectToMove.GetComponent<DragGame_Child>());
        }

    }

    /// <summary>
    /// Stopping the old Helper first keeps a single hint cycle running and restarts its countdown
    /// from zero.
    /// </summary>
    public virtual void RunHelper()
    {
        if (ieHelper != null)
        {
            StopCoroutine(ieHelper);
        }
        ieHelper = Helper();
        StartCoroutine(ieHelper);
    }

    public virtual void StopHelper()
    {
        if (ieHelper != null)
        {
            StopCoroutine(ieHelper);
        }
    }

    public virtual void OverrideHelperDelay(byte _time)
    {
        helperDelay = _time;
    }

    /// <summary>
    /// With delay 5 the hints fire at 5 s, 10 s, 15 s and so on, alternating. game is checked only
    /// after the second hint, so a first hint can still fire once after the game ends.
    /// </summary>
    public virtual IEnumerator Helper()
    {
        while (game)
        {
            yield return new WaitForSeconds(helperDelay);
            OnHelperFirst();
            yield return new WaitForSeconds(helperDelay);
            OnHelperSecond();
        }
    }
}
