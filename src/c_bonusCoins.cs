/*
 * Spawns a row of bonus coins at a c_Second waypoint and slides them toward another.
 * f_misCoinsStart schedules f_coins, which needs c_MainScr.coinsStart and a usable pos_coints.
 * f_cointMoov then moves the shared parent each frame, and Update ends the run once the parent
 * nears endCoins.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class c_bonusCoins : MonoBehaviour {
    public c_MainScr mc_scr;
    public GameObject coins;
    public c_Second second_scr;
    public GameObject abr;
    public GameObject cointsParent;
    public Transform mainParent;
    public Vector3 endCoins;
    public bool coinsMoov;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Update stops the run at 0.5 units, before the coroutine's own 0.01 test ends it.
        // StopCoroutine by name works because the coroutine was started by name.
        if (Vector3.Distance(cointsParent.transform.position, endCoins) < 0.5f)
        {
            // The row's coins are destroyed and the parent is parked at x = -50.
            foreach (Transform coin in cointsParent.transform) Destroy(coin.gameObject);
            second_scr.pos_coints = c_Second.me_positionPlayer.notUse;
            cointsParent.transform.position = new Vector3(-50, 0, 0);
            StopCoroutine("f_cointMoov");
            second_scr.missCoins = false;

        }
	}
    public void f_misCoinsStart()
    {
        // f_coins runs after 1 s and c_Second.f_checkAwAy3 after 1.2 s.
        second_scr.Invoke("f_checkAwAy3", 1.2f);
        Invoke("f_coins",1f);
    }
    public void f_coins()
    {
        int times = 0;
        c_MainScr.instance.missCoins = false;
        if (c_MainScr.instance.coinsStart == true && second_scr.pos_coints != c_Second.me_positionPlayer.notUse && !c_MainScr.instance.GameFinish)
        {
            c_MainScr.instance.coinsStart = false;
            cointsParent.transform.position = second_scr.ml_wayForCarMIiss3[2].transform.position;
            Vector3 tPos = second_scr.ml_wayForCarMIiss3[2].transform.position;
            // Six coins sit 2 units apart: from a waypoint at x = 10 they land at 12, 14 … 22. abr
            // ends up holding only the last one.
            while (times < 6)
            {
                times++;
                tPos.x += 2f;
                abr = Instantiate(coins, tPos, coins.transform.rotation);
                abr.transform.parent = cointsParent.transform;
            }
            if (!coinsMoov)
            {
                StartCoroutine("f_cointMoov");
                coinsMoov = true;

            }
        }
        else
            if (!coinsMoov)
                second_scr.Invoke("f_checkAwAy3", 1.2f);
        
    }
    public IEnumerator f_cointMoov()
    {
        endCoins = second_scr.ml_wayForCarMIiss3[0].position;
        endCoins.x -= 10f;
        while (Vector3.Distance(cointsParent.transform.position, endCoins) > 0.01f)
        {   
            if (!c_MainScr.instance.GameFinish)
            {
                // Moves 3 units per second. Once GameFinish is set, the parent jumps straight to
                // the end.
                cointsParent.transform.position = Vector3.MoveTowards(cointsParent.transform.position, endCoins, Time.deltaTime * 3f);
            }
            else
            {
                cointsParent.transform.position = endCoins;
                second_scr.missCoins = false;
            }
            yield return null;
            coinsMoov = false;
        }


    }
}
