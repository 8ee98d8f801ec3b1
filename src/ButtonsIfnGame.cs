/*
 * Wires the in-game sound, exit and menu buttons, all found by name in Awake. Sound state lives in
 * StaticParams.isMusic, is written to PlayerPrefs on each toggle, and the SoundOn/SoundOff images
 * follow it. Exit starts StaticParams.AutoFade toward MainMenu, and the menu button alternates two
 * animations on the Menu object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class ButtonsIfnGame : MonoBehaviour
{

    private Button ButtonSound, ButtonExit, ButtonMenu;
    private Image SoundOn, SoundOff;

    /// <summary>
    /// True while the menu is hidden; each menu click flips it and then picks the matching clip.
    /// </summary>
    private bool isHide = true;
    // Use this for initialization
    void Awake()
    {
        ButtonSound = Helpers.Find("ButtonSound", typeof(Button)) as Button;
        ButtonExit = Helpers.Find("ButtonExit", typeof(Button)) as Button;
        ButtonMenu = Helpers.Find("ButtonMenu", typeof(Button)) as Button;
        // Listeners are attached before the sound images are looked up. This works because the
        // sound listener reads the images only when clicked.
        DefineButtons();
        SoundOn = Helpers.Find("SoundOn", typeof(Image)) as Image;
        SoundOff = Helpers.Find("SoundOff", typeof(Image)) as Image;
        if (StaticParams.isMusic == false)
        {
            SoundOn.enabled = false;
            SoundOff.enabled = true;
        }
        else
        {
            SoundOn.enabled = true;
            SoundOff.enabled = false;
        }
    }
    void DefineButtons()
    {
        ButtonSound.onClick.AddListener(() =>
        {
            if (StaticParams.isMusic == true)
            {
                PlayerPrefs.SetInt("isMusic", 1);
                StaticParams.isMusic = false;
                SoundOn.enabled = false;
                SoundOff.enabled = true;
            }
            else
            {
                PlayerPrefs.SetInt("isMusic", 0);
                StaticParams.isMusic = true;
                SoundOn.enabled = true;
                SoundOff.enabled = false;
            }
        });
        ButtonExit.onClick.AddListener(() =>
        {
            StartCoroutine(StaticParams.AutoFade("MainMenu", false));
        });
        ButtonMenu.onClick.AddListener(() =>
        {
            // The Menu animator is looked up by name on every click, so a missing Menu object only
            // fails here, at click time.
            Animator animator = GameObject.Find("Menu").GetComponent<Animator>();
            if (isHide == true)
            {
                isHide = !isHide;
                animator.Play("ButtonMenu");
            }
            else
            {
                isHide = !isHide;
                animator.Play("ButtonMenu_exit");
            }

        });
    }
}
