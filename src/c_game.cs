/*
 * Schedules random car events through Invoke. f_getMisiions fills ml_nomberOfmission with values 0
 * to 3. f_game reads the next entry and starts rain or one of the c_Second checks, retrying after
 * 1.5 s when that event is blocked. f_game2 runs after 10 s regardless of the list. Both stop once
 * c_MainScr.instance.GameFinish is true.
 */
using System.Collections.Generic;
using UnityEngine;

public class c_game : MonoBehaviour {

    public c_Second second_scr;
    public c_paenl pan_scr;

    public int timeNewGame;
    public bool rain;

    int nomberOfGame;

    int missionIndex;

    public List<int> ml_nomberOfmission = new List<int>();

    public c_bonusCoins cooinBonus_scr;
    void Start() {

        // Integer Random.Range excludes the upper bound, so the value is 0 to 4.
        timeNewGame = Random.Range(0, 5);

        Invoke ("f_game", 3f);
        Invoke ("f_game2", 10f);
        f_getMisiions ();
    }

    void Update () {

    }

    public void f_game2 () {
        if (!c_MainScr.instance.GameFinish) {
            if (!second_scr.miss1) {
                second_scr.f_checkAwAy ();
            }
            else if (!second_scr.miss2 & !second_scr.miss4) {
                second_scr.f_checkAwAy2 ();
            }
            else {
                // Only the branch where neither check can start reschedules, so once a check
                // starts f_game2 stops calling itself.
                Invoke ("f_game2", 3);
            }
        }
        
    }

    public void f_getMisiions () {
        ml_nomberOfmission.Clear ();
        // Each pass adds one value, and from i = 4 on may insert up to two more at i, so the list
        // ends with at least 50 entries.
        for (int i = 0; i < 50; i++) {
            ml_nomberOfmission.Add (Random.Range (0, 4));
            if (i > 3) {
                if (ml_nomberOfmission [i] == ml_nomberOfmission [i - 1]) {
                    ml_nomberOfmission.Insert (i, Random.Range (0, 4));

                    if (ml_nomberOfmission [i] == ml_nomberOfmission [i - 1]) {
                        ml_nomberOfmission.Insert (i, Random.Range (0, 4));    
                    }
                }
            }
        }
    }

    public void f_game () {
        if (!c_MainScr.instance.GameFinish) {
            nomberOfGame = ml_nomberOfmission [missionIndex];
            missionIndex++;
            // Wrapping at 40 keeps the index inside the list, which always holds at least 50
            // entries.
            if (missionIndex == 40) {
                missionIndex = 0;
            }

            if (nomberOfGame == 0) {
                // Rain starts only if none is active, the roof is down and miss3 and miss4 are
                // false; f_rain clears the flag 90 s later.
                if (!second_scr.miss3 & !pan_scr.roofOpen & !second_scr.miss4 & !rain) {
                    rain = true;
                    second_scr.f_rainOn ();
                    Invoke ("f_rain", 90f);
                }
                else {
                    Invoke ("f_game", 1.5f);
                }
            }

            if (nomberOfGame == 1) {
                if (!second_scr.miss1) {
                    second_scr.f_checkAwAy ();
                }
                else {
                    Invoke ("f_game", 1.5f);
                }
            }

            if (nomberOfGame == 2) {
                if (!second_scr.miss2) {
                    second_scr.f_checkAwAy2 ();
                }
                else {
                    Invoke ("f_game", 1.5f);
                }      
            }

            if (nomberOfGame == 3) {
                if (!second_scr.miss4 & !second_scr.miss2) {
                    second_scr.f_checkAwAy4 ();
                }
                else {
                    Invoke ("f_game", 1.5f);
                }      
            }
        }       
    }

    public void f_rain () {
        rain = false;
    }

    public void f_coinsGame () {
        
    }
}
