/*
 * Tracks the three stars shown for one car during a mission and turns the stars still visible at
 * completion into points. Update reads shared mission state from c_MainScr and c_Second each
 * frame. A way counter of -1 resets the stars, steps 1 and 2 each hide one more star, and step 3
 * hides them all. A completion flag sends the stars flying to the car, and f_goStar1 adds one
 * point per star still visible. The mission-1 car uses chekWayMiss1 and missComplet1; the
 * mission-2 car serves both missions 2 and 4, gated by sec_scr.miss2 and miss4.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class c_stars : MonoBehaviour
{
    public GameObject star1;
    public GameObject star2;
    public GameObject star3;
    public Transform s_star1;
    public Transform s_star2;
    public Transform s_star3;
    public GameObject wayToStar;
    public c_Second sec_scr;
    public GameObject ob_car;
    /// <summary>
    /// True while the car is on a run. It is cleared on reset, on step 3 and when star 3 reaches
    /// the car.
    /// </summary>
    public bool carUse;
    /// <summary>
    /// When true, the next reset state redraws the stars. f_starPref clears it, so the reset
    /// happens once per run.
    /// </summary>
    public bool prefab = true;
    void Start()
    {
        // Copies the stars' starting local positions onto the s_star transforms, once at start.
        s_star1.localPosition = star1.transform.localPosition;
        s_star2.localPosition = star2.transform.localPosition;
        s_star3.localPosition = star3.transform.localPosition;

        prefab = true;
    }

    // Update is called once per frame
    void Update()
    {

        if (!c_MainScr.instance.GameFinish)
        {
            if (ob_car == sec_scr.ob_carToMission)
            {
                if (c_MainScr.instance.chekWayMiss1 == -1)
                {
                    carUse = false;

                    // A hidden star1 also triggers the reset, so stars hidden by an earlier run
                    // come back even when prefab is false.
                    if (prefab || !star1.GetComponent<SpriteRenderer>().enabled)
                    {
                        f_starPref();
                    }
                }
                if (c_MainScr.instance.chekWayMiss1 == 1)
                {
                    carUse = true;
                    star1.GetComponent<SpriteRenderer>().enabled = false;
                    prefab = true;
                }
                if (c_MainScr.instance.chekWayMiss1 == 2)
                {
                    star2.GetComponent<SpriteRenderer>().enabled = false;
                }
                // Step 3 ends the run only when mission 1 is flagged in c_Second and star3 is
                // still at local z 0. Writing 6 moves the counter past every state handled here,
                // so this block runs once.
                if (c_MainScr.instance.chekWayMiss1 == 3 & sec_scr.miss1 & star3.transform.localPosition.z == 0f)
                {
                    prefab = true;
                    c_MainScr.instance.chekWayMiss1 = 6;
                    star1.GetComponent<SpriteRenderer>().enabled = false;
                    star2.GetComponent<SpriteRenderer>().enabled = false;
                    star3.GetComponent<SpriteRenderer>().enabled = false;
                    carUse = false;
                }

                if (c_MainScr.instance.missComplet1 && !c_MainScr.instance.GameFinish)
                {
                    // Clearing the flag first keeps the three coroutines from being started again
                    // on the next frame.
                    c_MainScr.instance.missComplet1 = false;
                    StartCoroutine("f_goStar1");
                    StartCoroutine("f_goStar2");
                    StartCoroutine("f_goStar3");
                }
            }
            if (ob_car == sec_scr.ob_carToMission2)
            {
                // & binds tighter than ||, so each side pairs a counter with its own mission flag:
                // (chekWayMiss2 == -1 and miss2) or (chekWayMiss4 == -1 and miss4).
                if (c_MainScr.instance.chekWayMiss2 == -1 & sec_scr.miss2 || c_MainScr.instance.chekWayMiss4 == -1 & sec_scr.miss4)
                {
                    carUse = false;

                    // A star1 that has left local y 0, as after flying to the car, also forces the
                    // reset.
                    if (prefab || star1.transform.localPosition.y != 0f)
                    {
                        f_starPref();
                    }
                }
                if (c_MainScr.instance.chekWayMiss2 == 1 & sec_scr.miss2 || c_MainScr.instance.chekWayMiss4 == 1 & sec_scr.miss4)
                {
                    carUse = true;
                    prefab = true;
                    star1.GetComponent<SpriteRenderer>().enabled = false;
                }
                if (c_MainScr.instance.chekWayMiss2 == 2 & sec_scr.miss2 || c_MainScr.instance.chekWayMiss4 == 2 & sec_scr.miss4)
                {
					star2.GetComponent<SpriteRenderer>().enabled = false; 
                }
                if (c_MainScr.instance.chekWayMiss2 == 3 & sec_scr.miss2 || c_MainScr.instance.chekWayMiss4 == 3 & sec_scr.miss4)
                {
                    // Both counters are set to 6, whichever mission reached step 3.
                    c_MainScr.instance.chekWayMiss2 = 6;
                    c_MainScr.instance.chekWayMiss4 = 6;
                    carUse = false;
                    prefab = true;

                    star1.GetComponent<SpriteRenderer>().enabled = false;
                    star2.GetComponent<SpriteRenderer>().enabled = false;
                    star3.GetComponent<SpriteRenderer>().enabled = false;
                }

                if (c_MainScr.instance.missComplet2 & sec_scr.miss2 || c_MainScr.instance.missComplet4 & sec_scr.miss4)
                {
                    c_MainScr.instance.missComplet2 = false;
                    c_MainScr.instance.missComplet4 = false;
                    c_MainScr.instance.chekWayMiss2 = 0;
                    c_MainScr.instance.chekWayMiss4 = 0;
                    // Stars fly only if star1 is still on its starting row at local y 0, where
                    // f_starPref places it; otherwise the completion is consumed without scoring.
                    if (star1.transform.localPosition.y == 0f)
                    {
                        StartCoroutine("f_goStar1");
                        StartCoroutine("f_goStar2");
                        StartCoroutine("f_goStar3");
                    }

                }
            }

            // Every c_stars instance checks this flag, but the first one to see it clears it, so
            // each completion adds one point.
            if (c_MainScr.instance.missComplet3 && !c_MainScr.instance.GameFinish)
            {
                c_MainScr.instance.resultGame++;
                c_MainScr.instance.missComplet3 = false;
            }

        }
    }


    /// <summary>
    /// Shows all three stars, lines them up at local x -1, 0 and 1, and marks the reset as done.
    /// </summary>
    public void f_starPref()
    {
        star1.GetComponent<SpriteRenderer>().enabled = true;
        star2.GetComponent<SpriteRenderer>().enabled = true;
        star3.GetComponent<SpriteRenderer>().enabled = true;

        star1.transform.localPosition = new Vector3(-1f,0,0);
        star2.transform.localPosition = new Vector3(0f, 0,0);
        star3.transform.localPosition = new Vector3(1f, 0,0);
        prefab = false;
    }
    public IEnumerator f_goStar1()
    {
        // Scoring runs before the first yield, so it happens inside StartCoroutine, before
        // f_goStar2 and f_goStar3 start. Stars hide in the order 1, 2, 3, so the score equals the
        // stars left: all three gives 3, only 2 and 3 gives 2, only 3 gives 1. Any other mix adds
        // nothing.
        if (star1.GetComponent<SpriteRenderer>().enabled & star2.GetComponent<SpriteRenderer>().enabled & star3.GetComponent<SpriteRenderer>().enabled)
        {
            c_MainScr.instance.resultGame = c_MainScr.instance.resultGame + 3;
        }
        if (!star1.GetComponent<SpriteRenderer>().enabled & star2.GetComponent<SpriteRenderer>().enabled & star3.GetComponent<SpriteRenderer>().enabled)
        {
            c_MainScr.instance.resultGame = c_MainScr.instance.resultGame + 2;
        }
        if (!star1.GetComponent<SpriteRenderer>().enabled & !star2.GetComponent<SpriteRenderer>().enabled & star3.GetComponent<SpriteRenderer>().enabled)
        {
            c_MainScr.instance.resultGame++;
        }

        // Moves at 5 units per second toward the car's current position, so a moving car is
        // chased. Within 0.01 units the star snaps onto the car and is hidden.
        while (Vector3.Distance(star1.transform.position, ob_car.transform.position) > .01f)
        {
            star1.transform.position = Vector3.MoveTowards(star1.transform.position, ob_car.transform.position, 5 * Time.deltaTime);
            yield return null;
        }
        star1.transform.position = ob_car.transform.position;
        star1.GetComponent<SpriteRenderer>().enabled = false;
    }
    public IEnumerator f_goStar2()
    {
        while (Vector3.Distance(star2.transform.position, ob_car.transform.position) > .01f)
        {
            star2.transform.position = Vector3.MoveTowards(star2.transform.position, ob_car.transform.position, 5 * Time.deltaTime);
            yield return null;
        }
        star2.transform.position = ob_car.transform.position;
        star2.GetComponent<SpriteRenderer>().enabled = false;
    }
    public IEnumerator f_goStar3()
    {
        while (Vector3.Distance(star3.transform.position, ob_car.transform.position) > .01f)
        {
            star3.transform.position = Vector3.MoveTowards(star3.transform.position, ob_car.transform.position, 5 * Time.deltaTime);
            yield return null;
        }
        star3.transform.position = ob_car.transform.position;
        star3.GetComponent<SpriteRenderer>().enabled = false;
        // The run counts as over only when star 3 arrives.
        carUse = false;
    }
}
