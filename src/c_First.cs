/*
 * Handles taps on the opening menu by casting a ray from the mouse position into 3D physics and
 * acting on the hit collider's tag or name. A Play tap starts the family animation, hides the Play
 * button and clears c_MainScr.instance.ob_b_bottons, so Start keeps the button hidden until that
 * flag is set again. The flags tap shows the language panel and sets key1, which blocks the other
 * menu buttons until a language is chosen. Each language tap stores the choice in c_global and
 * swaps c_MainScr's clip set through C_Sound.
 */
using UnityEngine;
using Assets.Script.Game.Components;
using UnityEngine.SceneManagement;

public class c_First : MonoBehaviour {
    Ray ray;
    RaycastHit hit;
    Ray m_ray;

    public GameObject anim_famaly;
    public GameObject ob_buttonPlay;
    public GameObject ob_flags;

    /// <summary>
    /// True while the language panel is shown; Update then skips the menu button checks but still
    /// tests the language tags.
    /// </summary>
    public bool key1;

    public c_game game_scr;

    /// <summary>
    /// Tracks whether global volume is muted, so the sound button alternates between f_audOff and
    /// f_audOn.
    /// </summary>
    bool audOff;

    public SpriteRenderer buttonAud;
    public Sprite spr_audOn;
    public Sprite spr_audOff;

    public AudioSource aud_first;

    void Start() {
        // Play stays hidden while c_global reports a game ending, or after Play was pressed until
        // C_firstMove.f_allButtonOn sets ob_b_bottons again.
        if (c_global.instance.endGame || !c_MainScr.instance.ob_b_bottons) {
            ob_buttonPlay.SetActive (false);
        }
        else {
            ob_buttonPlay.SetActive (true);
        }
        
    }
    void Update () {
        if (Input.GetMouseButtonDown(0)) {
            m_ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // The ray reaches only 500 units, and a tap that hits no collider does nothing.
            if (Physics.Raycast(m_ray, out hit, 500)) {
                if (!key1) {
                    if (hit.collider.CompareTag("buttonPlay")) {
                        anim_famaly.SetActive (true);
                        ob_buttonPlay.SetActive (false);
                        anim_famaly.GetComponent <Animator>().Play("goToCar");
                        c_MainScr.instance.ob_b_bottons = false;
                        // Plays index 11 of the current language's clip list, so that list on the
                        // active C_Lang must hold at least 12 clips.
                        aud_first.clip = c_MainScr.instance.p_sound.ml_actionMadamGazel [11];
                        aud_first.Play();
                    }
                    if (hit.collider.CompareTag ("flags")) {
                        f_flags ();
                    }
                    if (hit.collider.name == "quit") {
                        Application.Quit();
                    }
                    if (hit.collider.name == "star") {
                        Application.OpenURL("market://details?id=com.example.cartrip");
                    }
                    if (hit.collider.name == "more") {
                        print ("more");
                        Application.OpenURL("market://search?q=pub:%22Example+Studio+Games%22");
                    }

                    if (hit.collider.CompareTag ("buttonAudOff")) {
                        if (!audOff) {
                            f_audOff ();
                        }
                        else {
                            f_audOn ();
                        }
                    } 
                }
                
                // Language tags are checked outside the key1 guard so they work while the panel is
                // up. b_lang makes a later c_MainScr.Start restore the choice from str_lang.
                if (hit.collider.CompareTag ("langEn")) {
                    c_global.instance.b_lang = true;
                    c_global.instance.str_lang = "langEn";
                    c_MainScr.instance.p_sound = C_Sound.instance.f_ChangeLang (C_Enums.me_Local.ENG);
                    f_flagsOff ();
                }
                if (hit.collider.CompareTag ("langFr")) {
                    c_global.instance.b_lang = true;
                    c_global.instance.str_lang = "langFr";
                    c_MainScr.instance.p_sound = C_Sound.instance.f_ChangeLang (C_Enums.me_Local.FRA);
                    f_flagsOff ();
                }
                if (hit.collider.CompareTag ("langSp")) {
                    c_global.instance.b_lang = true;
                    c_global.instance.str_lang = "langSp";
                    c_MainScr.instance.p_sound = C_Sound.instance.f_ChangeLang (C_Enums.me_Local.ISP);
                    f_flagsOff ();
                }
                if (hit.collider.CompareTag ("langPt")) {
                    c_global.instance.b_lang = true;
                    c_global.instance.str_lang = "langPt";
                    c_MainScr.instance.p_sound = C_Sound.instance.f_ChangeLang (C_Enums.me_Local.PORT);
                    f_flagsOff ();
                }
                if (hit.collider.CompareTag ("langRus")) {
                    c_global.instance.b_lang = true;
                    c_global.instance.str_lang = "langRus";
                    c_MainScr.instance.p_sound = C_Sound.instance.f_ChangeLang (C_Enums.me_Local.RUS);
                    f_flagsOff ();
                }
            }
        } 
    }

    void f_flags () {
        key1 = true;
        // Shows the panel by moving it to x 0 instead of activating it; f_flagsOff moves it back
        // to x -30.
        ob_flags.transform.position = new Vector3 (0, 0, -3);
    }

    void f_flagsOff () {
        key1 = false;
        ob_flags.transform.position = new Vector3 (-30, 0, -3);
    }

    void f_audOff () {
        buttonAud.sprite = spr_audOff;
        // AudioListener.volume is global, so this silences every AudioSource at once.
        AudioListener.volume = 0;
        audOff = true;
    }

    void f_audOn () {
        buttonAud.sprite = spr_audOn;
        AudioListener.volume = 1;
        audOff = false;
    }
}
