/*
 * Holds state that other scripts read through the static instance, such as the chosen language tag
 * and the endGame flag. One second after Start, f_soundInvoke sets str_lang by comparing p_sound
 * with the C_Lang that C_Sound returns for each language. f_showReklama acts at most once per 90
 * s: timer_flag stays set until the timerFlag coroutine clears it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Assets.Script.Game.Components;

public class c_global : MonoBehaviour {

    public static c_global instance { get; private set; }

    public C_Lang p_sound;

    public bool endGame;

    public bool timer_flag;

    public string str_lang;
    public bool b_lang;

    void Start () {
        p_sound = C_Sound.instance.f_ChangeLang (C_Sound.f_GetLang ());
        instance = this;
        Invoke ("f_soundInvoke", 1);
    }

    void Update() {
		
	}

    public void f_soundInvoke () {
        // If p_sound matches none of the five languages, str_lang keeps its previous value.
        if (p_sound == C_Sound.instance.f_ChangeLang (C_Enums.me_Local.ENG)) {
            instance.str_lang = "langEn";
        }
        if (p_sound == C_Sound.instance.f_ChangeLang (C_Enums.me_Local.FRA)) {
            instance.str_lang = "langFr";
        }
        if (p_sound == C_Sound.instance.f_ChangeLang (C_Enums.me_Local.ISP)) {
            instance.str_lang = "langSp";
        }
        if (p_sound == C_Sound.instance.f_ChangeLang (C_Enums.me_Local.PORT)) {
            instance.str_lang = "langPt";
        }
        if (p_sound == C_Sound.instance.f_ChangeLang (C_Enums.me_Local.RUS)) {
            instance.str_lang = "langRus";
        }
    }
    public IEnumerator timerFlag () {
        yield return new WaitForSeconds (90f);
        timer_flag = false;
    }

    public void f_showReklama () {
        if (!timer_flag) {
            print ("REKLAMA");
            timer_flag = true;
            StartCoroutine ("timerFlag");
        }
    }
}
