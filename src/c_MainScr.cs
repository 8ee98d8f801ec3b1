/*
 * Keeps per-scene game state reachable through the static instance and picks the clip set p_sound
 * for the chosen language. Start uses the choice stored in c_global when b_lang is set, and
 * otherwise asks C_Sound for its current language. Setting the static endGame makes the next
 * Update reset scores, mission flags and way checks, then clear endGame again.
 */
using UnityEngine;
using Assets.Script.Game.Components;

public class c_MainScr : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so it is ready before any Start in the scene reads it.
    /// </summary>
    public static c_MainScr instance { get; private set; }

    public static c_MainScr main_scr;

    /// <summary>
    /// -1 marks a way check as unset; f_endGame restores this value.
    /// </summary>
    public int chekWayMiss1 = -1;
    public int chekWayMiss2 = -1;
    public int chekWayMiss3 = -1;
    public int chekWayMiss4 = -1;

    public static bool endGame;

    public bool GameFinish;
    public bool gameStart;
    public bool smoked;

    public int resultGame;
    public int resultCoins;

    public bool missComplet1;
    public bool missComplet2;
    public bool missComplet3;
    public bool missComplet4;
    public bool missCoins;
    public bool coinsStart;

    public int time;

    public bool ob_b_bottons = true;

    public C_Lang p_sound;

    void Awake () {
        instance = this;
    }

    // Use this for initialization
    void Start () {

        if (c_global.instance.b_lang) {
            f_setLang ();
        } else {
            p_sound = C_Sound.instance.f_ChangeLang (C_Sound.f_GetLang ());
            
        }

    }

    /// <summary>
    /// Matches str_lang against the same tags c_First stores; any other value leaves p_sound
    /// unchanged.
    /// </summary>
    public void f_setLang () {
        if (c_global.instance.str_lang == "langEn") {
            instance.p_sound = C_Sound.instance.f_ChangeLang (C_Enums.me_Local.ENG);
        }
        if (c_global.instance.str_lang == "langFr") {
            instance.p_sound = C_Sound.instance.f_ChangeLang (C_Enums.me_Local.FRA);
        }
        if (c_global.instance.str_lang == "langSp") {
            instance.p_sound = C_Sound.instance.f_ChangeLang (C_Enums.me_Local.ISP);
        }
        if (c_global.instance.str_lang == "langPt") {
            instance.p_sound = C_Sound.instance.f_ChangeLang (C_Enums.me_Local.PORT);
        }
        if (c_global.instance.str_lang == "langRus") {
            instance.p_sound = C_Sound.instance.f_ChangeLang (C_Enums.me_Local.RUS);
        }
    }

    // Update is called once per frame
    void Update () {

        if (endGame) {
            f_endGame ();
        }
    }

    void f_endGame () {
        resultGame  = 0;
        resultCoins = 0;
        missComplet1 = false;
        missComplet2 = false;
        missComplet3 = false;
        missComplet4 = false;
        chekWayMiss1 = -1;
        chekWayMiss2 = -1;
        chekWayMiss3 = -1;
        chekWayMiss4 = -1;
        endGame = false;
    }
}
