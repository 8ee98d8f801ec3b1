/*
 * Wires six dashboard buttons to car animations and sounds and keeps the roof and window state in
 * step with their sprites. Green and red toggle the window and roof. Each open schedules an
 * automatic close after 15 s, which waits in 2 s steps while b_buttonUse is set. Blue, purple,
 * yellow and orange play a one-shot animation, and f_buttonOff resets their sprites after 2 s.
 * SetObj delays object visibility and keeps one running coroutine per IEnumerator field.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class c_paenl : MonoBehaviour {

    public GameObject ob_bt_blue;
    public GameObject ob_bt_green;
    public GameObject ob_bt_yellow;
    public GameObject ob_bt_purple;
    public GameObject ob_bt_red;
    public GameObject ob_bt_orange;
    public GameObject ob_car;

    public Sprite blueOn;
    public Sprite blueOff;

    public Sprite greenOn;
    public Sprite greenOff;

    public Sprite yellowOn;
    public Sprite yellowOff;

    public Sprite orangeOn;
    public Sprite orangeOff;

    public Sprite purpleOn;
    public Sprite purpleOff;

    public Sprite redOn;
    public Sprite redOff;

    public bool b_bt_blue;
    public bool b_bt_green;
    public bool b_bt_yellow;
    public bool b_bt_purple;
    public bool b_bt_red;

    /// <summary>
    /// Read by c_game to block rain while the roof is raised.
    /// </summary>
    public bool roofOpen;
    public bool windowOpen;

    /// <summary>
    /// Set by every press and cleared by f_carBuutonUse 3 s later; the automatic closers wait while
    /// it is true.
    /// </summary>
    public bool b_buttonUse;

    public AudioSource aud_R;
    public AudioSource aud_buttonOther;
    public AudioSource aud_RufUp;
    public AudioSource aud_RufDown;
    public AudioSource aud_WinUp;
    public AudioSource aud_WinDown;
    public AudioSource aud_WashWindow;

    Ray ray;
    Ray m_ray;

    public GameObject ob_roof1;
    public GameObject ob_roof2;

    /// <summary>
    /// Each field holds the pending visibility coroutine for one object, so SetObj can stop it
    /// before starting another.
    /// </summary>
    private IEnumerator ieRoof;
    private IEnumerator ieWindow;
    private IEnumerator ieWindowDown;
    

    c_car car;
   
    RaycastHit2D hit;

    // Use this for initialization
    void Start () {
        // The listeners below show and hide this car's roof and window objects.
        car = FindObjectOfType<c_car>();

        // GameObject.Find returns only active objects, so each named button must be active when
        // Start runs.
        GameObject.Find ("Buttongreenbutton").GetComponent <Button> ().onClick.AddListener(delegate () {
            aud_buttonOther.Play();
            if (!b_bt_green) {
                windowOpen = true;
                ob_bt_green.GetComponent<SpriteRenderer>().sprite = greenOn;
                b_bt_green = true;
                ob_car.GetComponent<Animator>().Play ("raise the window");
                aud_WinUp.Play();
                // Cancelling first keeps a single 15 s auto-close pending across repeated open and
                // close cycles.
                CancelInvoke("f_carWindow");
                Invoke("f_carWindow", 15f);
                b_buttonUse = true;
                Invoke("f_carBuutonUse", 3f);
                // The raised window appears 1.8 s later. The lowered one is hidden now, and its
                // pending show is stopped so a quick lower then raise cannot bring it back.
                SetObj(ref ieWindow, car.ob_winNew, true, 1.8f);
                if (ieWindowDown != null) {
                    StopCoroutine (ieWindowDown);
                }
                car.ob_winDOWN.SetActive(false);
            }
            else {
                // Lowering leaves the pending f_carWindow in place; when it runs it finds
                // windowOpen false and does nothing.
                windowOpen = false;
                ob_bt_green.GetComponent<SpriteRenderer>().sprite = greenOff;
                b_bt_green = false;
                ob_car.GetComponent<Animator>().Play ("lower the window");
                aud_WinDown.Play();
                b_buttonUse = true;
                Invoke("f_carBuutonUse", 3f);
                
                // Both objects switch 1.5 s later, swapping the raised window for the lowered one.
                SetObj(ref ieWindow, car.ob_winNew, false, 1.5f);
                SetObj(ref ieWindowDown, car.ob_winDOWN, true, 1.5f);
            }
        });

        GameObject.Find ("Buttonbluebutton").GetComponent<Button>().onClick.AddListener(delegate () {
            aud_buttonOther.Play();
            ob_bt_blue.GetComponent<SpriteRenderer>().sprite = blueOn;
            ob_car.GetComponent<Animator>().Play ("radio");
            aud_R.Play();
            // f_buttonOff resets the blue, purple, yellow and orange sprites together.
            Invoke("f_buttonOff", 2f);
            b_buttonUse = true;
            Invoke("f_carBuutonUse", 3f);
            
        });

        GameObject.Find ("Buttonredbutton").GetComponent<Button>().onClick.AddListener(delegate () {
            aud_buttonOther.Play();
            if (!b_bt_red) {
                roofOpen = true;
                ob_bt_red.GetComponent<SpriteRenderer>().sprite = redOn;
                ob_car.GetComponent<Animator>().Play ("raise the roof");
                aud_RufUp.Play();
                b_bt_red = true;
                CancelInvoke("f_carRoof");
                Invoke("f_carRoof", 15f);
                b_buttonUse = true;
                Invoke("f_carBuutonUse", 3f);
                SetObj(ref ieRoof, car.ob_roof, true, 1.2f);
            }
            else {
                roofOpen = false;
                ob_bt_red.GetComponent<SpriteRenderer>().sprite = redOff;
                ob_car.GetComponent<Animator>().Play ("lower the roof");
                aud_RufDown.Play();
                b_bt_red = false;
                b_buttonUse = true;
                Invoke("f_carBuutonUse", 3f);
                SetObj(ref ieRoof, car.ob_roof, false, 1.2f);
            }
        });

        GameObject.Find ("Buttonpurplebutton").GetComponent<Button>().onClick.AddListener(delegate () {
            aud_buttonOther.Play();
            ob_bt_purple.GetComponent<SpriteRenderer>().sprite = purpleOn;
            ob_car.GetComponent<Animator>().Play ("blue car signal");
            b_bt_purple = true;
            // b_bt_purple stays true for 5 s, longer than the 2 s sprite highlight.
            Invoke("f_btPrl", 5f);
            Invoke("f_buttonOff", 2f);
            b_buttonUse = true;
            Invoke("f_carBuutonUse", 3f);
        });

        GameObject.Find ("Buttonyellow").GetComponent<Button>().onClick.AddListener(delegate () {
            aud_buttonOther.Play();
            ob_bt_yellow.GetComponent<SpriteRenderer>().sprite = yellowOn;
            ob_car.GetComponent<Animator>().Play ("opening the bonnet");
            Invoke("f_buttonOff", 2f);
            b_buttonUse = true;
            Invoke("f_carBuutonUse", 3f);
        });

        GameObject.Find ("Buttonorangebutton").GetComponent<Button>().onClick.AddListener(delegate () {
            aud_buttonOther.Play();
            ob_bt_orange.GetComponent<SpriteRenderer>().sprite = orangeOn;
            aud_WashWindow.Play();
            ob_car.GetComponent<Animator>().Play ("windscreen wiper");
            Invoke("f_buttonOff", 2f);
            b_buttonUse = true;
            Invoke("f_carBuutonUse", 3f);
        });
	}

    /// <summary>
    /// Because the coroutine is stopped and replaced through the ref field, the later call for an
    /// object decides its state. Raising at 0 s (show at 1.8 s) and then lowering at 1 s (hide at
    /// 2.5 s) leaves the window hidden.
    /// </summary>
    void SetObj (ref IEnumerator _ie, GameObject _go, bool _isActive, float _time) {
        Debug.Log ("Message");
        
        if (_ie != null) {
            StopCoroutine (_ie);
        }
        _ie = ieSetObj (_time, _go, _isActive);
        StartCoroutine (_ie);
    }
    
    private IEnumerator ieSetObj(float _time, GameObject _go, bool _isActive) {
        yield return new WaitForSeconds (_time);
        _go.SetActive (_isActive);
        Debug.Log (_go.name);
    }
    /// <summary>
    /// Sets the roof and window to closed without sounds or delay, hiding ob_roof1 and ob_roof2 at
    /// once. Pending auto-close invokes then find the flags false and do nothing.
    /// </summary>
    public void f_endGame () {
        roofOpen = false;
        ob_bt_red.GetComponent<SpriteRenderer>().sprite = redOff;
        ob_roof1.SetActive (false);
        b_bt_red = false;
        ob_roof2.SetActive (false);

        windowOpen = false;
        ob_bt_green.GetComponent<SpriteRenderer>().sprite = greenOff;
        b_bt_green = false;
        ob_car.GetComponent<Animator>().Play ("lower the window");
    }

    public void f_btPrl () {
        b_bt_purple = false;
    }

    /// <summary>
    /// Runs 15 s after a raise and retries every 2 s while b_buttonUse is set. A press at 13 s
    /// keeps that flag set until 16 s, so the 15 s check retries and the window closes at 17 s.
    /// </summary>
    public void f_carWindow () {
        if (windowOpen) {
            if (!b_buttonUse) {
                windowOpen = false;
                ob_bt_green.GetComponent<SpriteRenderer>().sprite = greenOff;
                b_bt_green = false;
                ob_car.GetComponent<Animator>().Play ("lower the window");
                // The close is silent while c_MainScr.endGame is set.
                if (!c_MainScr.endGame) {
                    aud_WinDown.Play();
                }
                SetObj(ref ieWindow, car.ob_winNew, false, 1.5f);
                SetObj(ref ieWindowDown, car.ob_winDOWN, true, 1.5f);
            }
            else {
                Invoke("f_carWindow", 2f);
            }
        }
    }

    /// <summary>
    /// Follows the same retry rule as f_carWindow and hides the roof object 1.2 s after closing.
    /// </summary>
    public void f_carRoof () {
        if (roofOpen) {
            if (!b_buttonUse) {
                roofOpen = false;
                ob_bt_red.GetComponent<SpriteRenderer>().sprite = redOff;
                ob_car.GetComponent<Animator>().Play ("lower the roof");
                if (!c_MainScr.endGame) {
                    aud_RufDown.Play();
                }
                b_bt_red = false;
                SetObj(ref ieRoof, car.ob_roof, false, 1.2f);
            }
            else {
                Invoke("f_carRoof", 2f);
            }
        }
    }

    public void f_carBuutonUse () {
        b_buttonUse = false;
    }

    public void f_buttonOff () {
        ob_bt_orange.GetComponent<SpriteRenderer>().sprite = orangeOff;
        ob_bt_yellow.GetComponent<SpriteRenderer>().sprite = yellowOff;
        ob_bt_purple.GetComponent<SpriteRenderer>().sprite = purpleOff;
        ob_bt_blue.GetComponent<SpriteRenderer>().sprite = blueOff;
    }
}
