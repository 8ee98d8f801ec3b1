/*
 * Runs a three-lane road scene: the player's car moves between top, center and down lanes, while a
 * first mission car, a second mission car (normal or smoke variant), a rain event and a coin event
 * are placed into lanes and react to where the player is. Each spawn method picks a random lane,
 * copies that lane's four waypoints into a way list, and tries again one second later through
 * Invoke when the lane clashes with another occupant. Movement runs in coroutines started by
 * string name, which hand control to each other (drive in, wait and check, drive out) and stop
 * each other by the same names. Progress goes to counters and flags on c_MainScr.instance, and
 * each finished event asks game_scr to run f_game 1.5 seconds later unless GameFinish is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class c_Second : MonoBehaviour
{
    /// <summary>
    /// Lane the player's car is in. The lane-change coroutines set it only on arrival, so during a
    /// move it still names the lane being left.
    /// </summary>
    public me_positionPlayer pos_Blue_car;
    /// <summary>
    /// Lanes held by the first mission car, the second mission car (shared by the normal and smoke
    /// variants) and the coin event; notUse marks a free slot. The spawn methods compare these with
    /// each other and with pos_Blue_car to keep occupants apart.
    /// </summary>
    public me_positionPlayer pos_Mission_car, pos_Mission_car2,pos_coints;

    /// <summary>
    /// The spawn methods map a random 0, 1 or 2 to center, top and down, in that order, so the
    /// numeric values are not used for that mapping.
    /// </summary>
    public enum me_positionPlayer
    {
        top = 0,
        down = 1,
        center = 2,
        notUse = 3
    }

    /// <summary>
    /// Each lane list needs at least four points, since indices 0 to 3 are copied. Mission 1 enters
    /// at way point 0, stops at 1, leaves toward 2 and signals near 3; mission 2 enters at 2, stops
    /// at 3, leaves toward 0 and signals near 1, so the two cars cross a lane in opposite
    /// directions.
    /// </summary>
    public List<Transform> ml_topRoadPoints = new List<Transform>(),
        ml_centerRoadPoints = new List<Transform>(),
        ml_downRoadPoints = new List<Transform>(),
        ml_wayForCarMIiss = new List<Transform>(),
        ml_wayForCarMIiss2 = new List<Transform>(), 
        ml_wayForCarMIiss3 = new List<Transform>();

    public ParticleSystem ef_1;

    Ray ray;
    RaycastHit hit;
    Ray m_ray;
    /// <summary>
    /// ob_car is the player's car and pos_center, pos_top and pos_down are its lane targets.
    /// ob_carToMission and ob_carToMission2 hold the current mission cars and are set to null when
    /// a mission ends.
    /// </summary>
    public GameObject pos_center, pos_top, pos_down, ob_car, ob_carToMission, ob_carToMission2;
    public Animator animRuder;
    public GameObject ob_rain;
    public c_paenl panel_scr;
    public c_game game_scr;

    /// <summary>
    /// Each is true only while the leaving coroutine of that mission car is running.
    /// </summary>
    public bool
        CarMis1_use, CarMis2_use;

    /// <summary>
    /// miss2 and miss4 both drive ob_carToMission2 and pos_Mission_car2, so each one blocks the
    /// other from starting. The street flags mark top, center and down as claimed by the second car
    /// during a lane change, and the player's lane-change coroutines read them.
    /// </summary>
    public bool
        miss1, miss2, miss3, miss4, missCoins,
        b_street1Use, b_street2Use, b_street3Use,
        b_carChengeStreet;

    public GameObject pos_idle;
    /// <summary>
    /// True while a lane-change coroutine moves ob_car. Steering buttons and screen taps are
    /// ignored while it is set, so two coroutines never start from input at the same time.
    /// </summary>
    public bool
         b_carMoov;
    /// <summary>
    /// Index into ml_missionOneCars. It wraps from 45 back to 0, so only the first 45 of the 50
    /// shuffled entries are ever picked.
    /// </summary>
    int
        nomberCar;

    public AudioSource
        aud_rain, aud_starDell, aud_mis1, aud_mis2, aud_mis3, aud_mis4, aud_rain1;

    /// <summary>
    /// ml_missionCars must hold at least 13 cars because picks use Random.Range(0, 13).
    /// ml_missionOneCars is the 50-entry order built by f_missinCarMix.
    /// </summary>
    public List<GameObject> 
        ml_missionCars = new List<GameObject>(), 
        ml_missionOneCars = new List<GameObject>();

    public resultFinal res_panel_moov;

    /// <summary>
    /// Copies c_MainScr.instance.GameFinish once per frame in Update.
    /// </summary>
    public bool fin;

    public c_bonusCoins coinsBounus_scr;

    /// <summary>
    /// Sets the global endGame flag, puts the player in the center lane, builds the car order and
    /// wires both steering buttons. Each press moves one lane only: left goes center to top or down
    /// to center, right goes center to down or top to center, and a press toward the edge from an
    /// edge lane does nothing.
    /// </summary>
    void Start()
    {
        c_global.instance.endGame = true;
        pos_Blue_car = me_positionPlayer.center;
        f_missinCarMix();
        GameObject.Find("ButtonLeftSideRul").GetComponent<Button>().onClick.AddListener(() =>
        {
            // Dropping the press here keeps a second lane-change coroutine from moving ob_car
            // while the first still runs.
            if (b_carMoov) return;
            // pos_Blue_car does not change until the started coroutine arrives, so at most one of
            // these two branches can run per press.
            if (pos_Blue_car == me_positionPlayer.center)
            {
                animRuder.Play("ruderLeft");
                // Started by string so that f_goBack can stop it with StopCoroutine("f_goToTop");
                // Unity stops a coroutine by name only if it was started by name.
                StartCoroutine("f_goToTop");
            }
            if (pos_Blue_car == me_positionPlayer.down)
            {
                animRuder.Play("ruderLeft");
                StartCoroutine("f_goToCenter");
            }
        });
        GameObject.Find("ButtonRightSideRul").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (b_carMoov) return;
            if (pos_Blue_car == me_positionPlayer.center)
            {
                animRuder.Play("ruderRight");
                StartCoroutine("f_goToDown");
            }
            if (pos_Blue_car == me_positionPlayer.top)
            {
                animRuder.Play("ruderRight");
                StartCoroutine("f_goToCenter");
            }
        });
    }

    /// <summary>
    /// While GameFinish is set, f_rainOff runs every frame and coinsStart is cleared each frame.
    /// f_rainOff checks GameFinish before scheduling f_game, so this loop never schedules it.
    /// </summary>
    void Update()
    {
        if (c_MainScr.instance.GameFinish)
        {
            fin = true;
            f_rainOff();
            c_MainScr.instance.coinsStart = false;
        }
        else fin = false;
        // Taps are handled only while the car is still and the game runs.
        if(Input.GetMouseButtonDown(0) && !b_carMoov && !c_MainScr.instance.GameFinish)
        {
            m_ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // Casts up to 500 units from the main camera through the tap point, then appends the
            // hit collider's tag to the TextTest2 text.
            if(Physics.Raycast(m_ray, out hit, 500))
            {
                Text text = GameObject.Find("TextTest2").GetComponent<Text>(); text.text += "\n    "+hit.collider.tag;
                // The menu tap resets the same lane claims and mission flags as f_endOfGame. It
                // also calls res_panel_moov.f_finGame and c_global.instance.f_showReklama, but it
                // keeps the mission car references.
                if(hit.collider.CompareTag("buttonMenu"))
                {
                    pos_Mission_car = me_positionPlayer.notUse;
                    pos_Mission_car2 = me_positionPlayer.notUse;
                    pos_coints = me_positionPlayer.notUse;
                    miss1 = false;
                    miss2 = false;
                    miss3 = false;
                    miss4 = false;
                    b_street1Use = false;
                    b_street2Use = false;
                    b_street3Use = false;
                    CarMis1_use = false;
                    CarMis2_use = false;
                    missCoins = false;
                    pos_coints = me_positionPlayer.notUse;
                    res_panel_moov.f_finGame();
                    c_MainScr.instance.gameStart = false;
                    // StopAllCoroutines and CancelInvoke act only on this component. They end
                    // every movement and wait loop and any pending f_checkAwAy retry, but not an
                    // f_game call already queued on game_scr.
                    StopAllCoroutines();
                    CancelInvoke();
                    c_MainScr.instance.GameFinish = true;
                    c_global.instance.f_showReklama();
                    ob_car.transform.position = pos_center.transform.position;
                    pos_Blue_car = me_positionPlayer.center;
                    b_carMoov = false;
                }
                if(hit.collider.CompareTag("left side rul")) { }
                if(hit.collider.CompareTag("right side rul")) { }
            }
        }
    }

    /// <summary>
    /// Public reset. It parks the player in the center, frees every lane claim, drops both mission
    /// car references and sets GameFinish. The mission cars themselves stay where they are.
    /// </summary>
    public void f_endOfGame()
    {
        b_carMoov = false;
        ob_car.transform.position = pos_center.transform.position;
        pos_Blue_car = me_positionPlayer.center;
        pos_Mission_car = me_positionPlayer.notUse;
        pos_Mission_car2 = me_positionPlayer.notUse;
        pos_coints = me_positionPlayer.notUse;
        ob_carToMission = null;
        ob_carToMission2 = null;
        miss1 = false;
        miss2 = false;
        miss3 = false;
        miss4 = false;
        b_street1Use = false;
        b_street2Use = false;
        b_street3Use = false;
        CarMis1_use = false;
        CarMis2_use = false;
        missCoins = false;
        pos_coints = me_positionPlayer.notUse;
        c_MainScr.instance.gameStart = false;
        StopAllCoroutines();
        CancelInvoke();
        c_MainScr.instance.GameFinish = true;
    }

    /// <summary>
    /// Spawns mission 1. Together with the notUse test, the guard needs either the second car or
    /// the coin event to be unplaced as well. Example: pos_Mission_car2 = top and pos_coints =
    /// notUse, so the guard passes.
    /// </summary>
    public void f_checkAwAy()
    {
        if (!miss1 && (pos_Mission_car == pos_Mission_car2 || pos_Mission_car == pos_coints) && pos_Mission_car == me_positionPlayer.notUse)
        {
            // Random.Range with int arguments excludes the upper bound, so x is 0, 1 or 2: center,
            // top or down.
            int x = Random.Range(0, 3);
            // Cleared first so the four Inserts below fill indices 0 to 3 from one lane only.
            ml_wayForCarMIiss.Clear();
            if(x == 0)
            {
                ml_wayForCarMIiss.Insert(0, ml_centerRoadPoints[0]);
                ml_wayForCarMIiss.Insert(1, ml_centerRoadPoints[1]);
                ml_wayForCarMIiss.Insert(2, ml_centerRoadPoints[2]);
                ml_wayForCarMIiss.Insert(3, ml_centerRoadPoints[3]);
                pos_Mission_car = me_positionPlayer.center;

            }
            if(x == 1)
            {
                ml_wayForCarMIiss.Insert(0, ml_topRoadPoints[0]);
                ml_wayForCarMIiss.Insert(1, ml_topRoadPoints[1]);
                ml_wayForCarMIiss.Insert(2, ml_topRoadPoints[2]);
                ml_wayForCarMIiss.Insert(3, ml_topRoadPoints[3]);
                pos_Mission_car = me_positionPlayer.top;

            }
            if(x == 2)
            {
                ml_wayForCarMIiss.Insert(0, ml_downRoadPoints[0]);
                ml_wayForCarMIiss.Insert(1, ml_downRoadPoints[1]);
                ml_wayForCarMIiss.Insert(2, ml_downRoadPoints[2]);
                ml_wayForCarMIiss.Insert(3, ml_downRoadPoints[3]);
                pos_Mission_car = me_positionPlayer.down;

            }

            // Clashing with the second car, the coins or the player frees the slot and tries again
            // in one second, so the guard passes on the retry. Example: player in center and x = 0
            // gives center, so this branch retries.
            if(pos_Mission_car == pos_Mission_car2 || pos_Mission_car == pos_coints || pos_Mission_car == pos_Blue_car)
            {
                pos_Mission_car = me_positionPlayer.notUse;
                Invoke("f_checkAwAy", 1);
            }
            else 
            {
                // On this path the mission lane differs from pos_Blue_car at the moment of the
                // call, so f_carMission takes its drive-out branch.
                f_carMission();
                aud_mis1.clip = c_MainScr.instance.p_sound.ml_actionMadamGazel[12];
            }
        }
    }
    /// <summary>
    /// Spawns the normal second mission car. miss4 also blocks it, because the smoke car uses the
    /// same slot. The retry test checks only mission 1 and the coins, so this car may start in the
    /// player's lane; f_carMission2 then drives it to its stop point.
    /// </summary>
    public void f_checkAwAy2()
    {
        if (!miss2 && !miss4 && (pos_Mission_car2 == pos_Mission_car || pos_Mission_car2 == pos_coints) && pos_Mission_car2 == me_positionPlayer.notUse)
        {
            int x2 = Random.Range(0, 3);
            ml_wayForCarMIiss2.Clear();
            if (x2 == 0)
            {
                ml_wayForCarMIiss2.Insert(0, ml_centerRoadPoints[0]);
                ml_wayForCarMIiss2.Insert(1, ml_centerRoadPoints[1]);
                ml_wayForCarMIiss2.Insert(2, ml_centerRoadPoints[2]);
                ml_wayForCarMIiss2.Insert(3, ml_centerRoadPoints[3]);
                pos_Mission_car2 = me_positionPlayer.center;

            }
            if (x2 == 1)
            {
                ml_wayForCarMIiss2.Insert(0, ml_topRoadPoints[0]);
                ml_wayForCarMIiss2.Insert(1, ml_topRoadPoints[1]);
                ml_wayForCarMIiss2.Insert(2, ml_topRoadPoints[2]);
                ml_wayForCarMIiss2.Insert(3, ml_topRoadPoints[3]);
                pos_Mission_car2 = me_positionPlayer.top;

            }
            if (x2 == 2)
            {
                ml_wayForCarMIiss2.Insert(0, ml_downRoadPoints[0]);
                ml_wayForCarMIiss2.Insert(1, ml_downRoadPoints[1]);
                ml_wayForCarMIiss2.Insert(2, ml_downRoadPoints[2]);
                ml_wayForCarMIiss2.Insert(3, ml_downRoadPoints[3]);
                pos_Mission_car2 = me_positionPlayer.down;

            }

            if (pos_Mission_car == pos_Mission_car2 || pos_Mission_car2 == pos_coints)
            {
                pos_Mission_car2 = me_positionPlayer.notUse;
                Invoke("f_checkAwAy2", 1);
            }
            else 
            {
                aud_mis2.clip = c_MainScr.instance.p_sound.ml_actionMadamGazel[5];
                f_carMission2();
            }
        }
    }
    /// <summary>
    /// Same lane pick and retry as f_checkAwAy2, but it retries itself and starts the smoke variant
    /// through f_carMissionWSmoke with its own clip.
    /// </summary>
    public void f_checkAwAy4()
    {
        if (!miss2 && !miss4 && (pos_Mission_car2 == pos_Mission_car || pos_Mission_car2 == pos_coints) && pos_Mission_car2 == me_positionPlayer.notUse)
        {
            int x2 = Random.Range(0, 3);
            ml_wayForCarMIiss2.Clear();
            if (x2 == 0)
            {
                ml_wayForCarMIiss2.Insert(0, ml_centerRoadPoints[0]);
                ml_wayForCarMIiss2.Insert(1, ml_centerRoadPoints[1]);
                ml_wayForCarMIiss2.Insert(2, ml_centerRoadPoints[2]);
                ml_wayForCarMIiss2.Insert(3, ml_centerRoadPoints[3]);
                pos_Mission_car2 = me_positionPlayer.center;

            }
            if (x2 == 1)
            {
                ml_wayForCarMIiss2.Insert(0, ml_topRoadPoints[0]);
                ml_wayForCarMIiss2.Insert(1, ml_topRoadPoints[1]);
                ml_wayForCarMIiss2.Insert(2, ml_topRoadPoints[2]);
                ml_wayForCarMIiss2.Insert(3, ml_topRoadPoints[3]);
                pos_Mission_car2 = me_positionPlayer.top;

            }
            if (x2 == 2)
            {
                ml_wayForCarMIiss2.Insert(0, ml_downRoadPoints[0]);
                ml_wayForCarMIiss2.Insert(1, ml_downRoadPoints[1]);
                ml_wayForCarMIiss2.Insert(2, ml_downRoadPoints[2]);
                ml_wayForCarMIiss2.Insert(3, ml_downRoadPoints[3]);
                pos_Mission_car2 = me_positionPlayer.down;

            }

            if (pos_Mission_car == pos_Mission_car2 || pos_Mission_car2 == pos_coints)
            {
                pos_Mission_car2 = me_positionPlayer.notUse;
                Invoke("f_checkAwAy4", 1);
            }
            else 
            {
                aud_mis4.clip = c_MainScr.instance.p_sound.ml_actionMadamGazel[4];
                f_carMissionWSmoke();
            }
        }
    }

    public void f_checkAwAy3()
    {
        // The shared missCoins flag on c_MainScr is cleared on every call, including retries.
        c_MainScr.instance.missCoins = false;
        // A new coin lane is picked only when no coin run is active and the slot is free.
        // Otherwise pos_coints keeps its value for the test below.
        if (!c_MainScr.instance.coinsStart && (pos_coints != pos_Mission_car2 || pos_coints != pos_Mission_car || pos_coints != pos_Blue_car) && pos_coints == me_positionPlayer.notUse)
        {
            int x = Random.Range(0, 3);
            ml_wayForCarMIiss3.Clear();
            if (x == 0)
            {
                ml_wayForCarMIiss3.Insert(0, ml_centerRoadPoints[0]);
                ml_wayForCarMIiss3.Insert(1, ml_centerRoadPoints[1]);
                ml_wayForCarMIiss3.Insert(2, ml_centerRoadPoints[2]);
                ml_wayForCarMIiss3.Insert(3, ml_centerRoadPoints[3]);
                pos_coints = me_positionPlayer.center;

            }
            if (x == 1)
            {
                ml_wayForCarMIiss3.Insert(0, ml_topRoadPoints[0]);
                ml_wayForCarMIiss3.Insert(1, ml_topRoadPoints[1]);
                ml_wayForCarMIiss3.Insert(2, ml_topRoadPoints[2]);
                ml_wayForCarMIiss3.Insert(3, ml_topRoadPoints[3]);
                pos_coints = me_positionPlayer.top;

            }
            if (x == 2)
            {
                ml_wayForCarMIiss3.Insert(0, ml_downRoadPoints[0]);
                ml_wayForCarMIiss3.Insert(1, ml_downRoadPoints[1]);
                ml_wayForCarMIiss3.Insert(2, ml_downRoadPoints[2]);
                ml_wayForCarMIiss3.Insert(3, ml_downRoadPoints[3]);
                pos_coints = me_positionPlayer.down;

            }
        }
        // A lane that clashes, or one that is still notUse because no pick was made, is freed and
        // retried one second later. Example: coinsStart already true and pos_coints notUse means
        // no pick happens, so this retries every second until coinsStart clears.
        if (pos_coints == pos_Mission_car2 || pos_coints == pos_Mission_car || pos_coints == pos_Blue_car || pos_coints == me_positionPlayer.notUse)
        {
            
            pos_coints = me_positionPlayer.notUse;
            Invoke("f_checkAwAy3", 1);
        }
        else if(!missCoins && !c_MainScr.instance.GameFinish)
        {
            c_MainScr.instance.coinsStart = true;
            missCoins = true;
        }
    }

    

    /// <summary>
    /// Moves the player's car toward the top lane at 2 units per second and stops within 0.01
    /// units.
    /// </summary>
    public IEnumerator f_goToTop()
    {
        b_carMoov = true;
        while (Vector3.Distance(ob_car.transform.position, pos_top.transform.position) > 0.01f)
        {
            // Within 2 units of the target, a claimed top street makes the car bounce, unless the
            // coins hold that lane. pos_Blue_car still names the lane being left, so f_goBack
            // returns the car there and stops this coroutine.
            if((Vector3.Distance(ob_car.transform.position, pos_top.transform.position) < 2) && b_street1Use && pos_coints != me_positionPlayer.top) { StartCoroutine("f_goBack"); }
            ob_car.transform.position = Vector3.MoveTowards(ob_car.transform.position, pos_top.transform.position, 2*Time.deltaTime);
            yield return null;
        }
        // Snaps z to the lane's depth: 2 for top, 0 for center, -2 for down. x and y stay as
        // reached.
        ob_car.transform.position = new Vector3(ob_car.transform.position.x, ob_car.transform.position.y, 2);
        pos_Blue_car = me_positionPlayer.top;
        b_carMoov = false;
    }
    /// <summary>
    /// Same as f_goToTop for the center lane, using b_street2Use and z = 0.
    /// </summary>
    public IEnumerator f_goToCenter()
    {
        b_carMoov = true;
        while (Vector3.Distance(ob_car.transform.position, pos_center.transform.position) > 0.01f)
        {
            if ((Vector3.Distance(ob_car.transform.position, pos_center.transform.position) < 2) && b_street2Use && pos_coints != me_positionPlayer.center) { StartCoroutine("f_goBack"); }
            ob_car.transform.position = Vector3.MoveTowards(ob_car.transform.position, pos_center.transform.position, 2*Time.deltaTime);
            yield return null;
        }
        ob_car.transform.position = new Vector3(ob_car.transform.position.x, ob_car.transform.position.y, 0);
        pos_Blue_car = me_positionPlayer.center;
        b_carMoov = false;
    }
    /// <summary>
    /// Same as f_goToTop for the down lane, using b_street3Use and z = -2.
    /// </summary>
    public IEnumerator f_goToDown()
    {
        b_carMoov = true;
        while (Vector3.Distance(ob_car.transform.position, pos_down.transform.position) > 0.01f)
        {
            if ((Vector3.Distance(ob_car.transform.position, pos_down.transform.position) < 2) && b_street3Use && pos_coints != me_positionPlayer.down) { StartCoroutine("f_goBack"); }
            ob_car.transform.position = Vector3.MoveTowards(ob_car.transform.position, pos_down.transform.position, 2*Time.deltaTime);
            yield return null;
        }
        ob_car.transform.position = new Vector3(ob_car.transform.position.x, ob_car.transform.position.y, -2);
        pos_Blue_car = me_positionPlayer.down;
        b_carMoov = false;
    }
    /// <summary>
    /// Sends ob_car back to the lane in pos_Blue_car at 3 units per second, faster than the forward
    /// move. Mission cars in the lane being entered play their fright animation. b_carMoov stays
    /// true until the return ends.
    /// </summary>
    public IEnumerator f_goBack()
    {
        // Coming back to down or top means the car was heading to center, so only mission cars in
        // the center lane react.
        if(pos_Blue_car == me_positionPlayer.down)
        {
            ob_car.transform.position = new Vector3(ob_car.transform.position.x, ob_car.transform.position.y, -2);
            if(pos_Mission_car == me_positionPlayer.center) { ob_carToMission.GetComponentInChildren<Animator>().Play("fright"); }
            if(pos_Mission_car2 == me_positionPlayer.center) { ob_carToMission2.GetComponentInChildren<Animator>().Play("fright"); }
            while (Vector3.Distance(ob_car.transform.position, pos_down.transform.position) > 0.01f)
            {
                
                // Stopped on every frame because the caller may still start f_goBack again during
                // its last 2 units. A named stop ends every coroutine started under that name.
                StopCoroutine("f_goToCenter");
                ob_car.transform.position = Vector3.MoveTowards(ob_car.transform.position, pos_down.transform.position, 3 * Time.deltaTime);
                yield return null;
            }
        }
        if (pos_Blue_car == me_positionPlayer.top)
        {
            ob_car.transform.position = new Vector3(ob_car.transform.position.x, ob_car.transform.position.y, 2);
            if(pos_Mission_car == me_positionPlayer.center) { ob_carToMission.GetComponentInChildren<Animator>().Play("fright"); }
            if(pos_Mission_car2 == me_positionPlayer.center) { ob_carToMission2.GetComponentInChildren<Animator>().Play("fright"); }
            while (Vector3.Distance(ob_car.transform.position, pos_top.transform.position) > 0.01f)
            {

                StopCoroutine("f_goToCenter");
                ob_car.transform.position = Vector3.MoveTowards(ob_car.transform.position, pos_top.transform.position, 3 * Time.deltaTime);
                yield return null;
            }
        }

        // Coming back to center means the car was heading to top or down, so mission cars in
        // either edge lane react, and both forward coroutines are stopped.
        if (pos_Blue_car == me_positionPlayer.center)
        {
            if(pos_Mission_car == me_positionPlayer.down || pos_Mission_car == me_positionPlayer.top) { ob_carToMission.GetComponentInChildren<Animator>().Play("fright"); }
            if(pos_Mission_car2 == me_positionPlayer.down || pos_Mission_car2 == me_positionPlayer.top) { ob_carToMission2.GetComponentInChildren<Animator>().Play("fright"); }
            while (Vector3.Distance(ob_car.transform.position, pos_center.transform.position) > 0.01f)
            {
                StopCoroutine("f_goToTop");
                StopCoroutine("f_goToDown");
                ob_car.transform.position = Vector3.MoveTowards(ob_car.transform.position, pos_center.transform.position, 3 * Time.deltaTime);
                yield return null;
            }

            // Only this branch snaps x and y exactly to the lane point. The edge branches set z
            // before moving instead.
            ob_car.transform.position = new Vector3(pos_center.transform.position.x, pos_center.transform.position.y, 0);
        }
        b_carMoov = false;
    }

    /// <summary>
    /// Starts mission 1 with the next car in the shuffled order. If that car is the same object as
    /// mission 2's car, the method calls itself, which moves nomberCar on again.
    /// </summary>
    public void f_carMission()
    {
        c_MainScr.instance.missComplet1 = false;
        // Stopped by name so that a drive-out left from an earlier mission 1 does not keep moving
        // ob_carToMission after it is reassigned.
        StopCoroutine("f_carMisGoToOut");
        ob_carToMission = ml_missionOneCars[nomberCar];
        nomberCar++;
        if (nomberCar == 45)
        {
            nomberCar = 0;
        }
        if (ob_carToMission != ob_carToMission2)
        {
            // Mission 1 enters at way point 0 of its lane.
            ob_carToMission.transform.position = ml_wayForCarMIiss[0].position;

            if(pos_Blue_car == pos_Mission_car)
            {
                miss1 = true;
                StartCoroutine("f_carMisGoToCenter");
                aud_mis1.Play();
            }
            else
            {
                // A car that starts outside the player's lane gets counter 3. f_checkFreeWay plays
                // its warning sound only after incrementing into 1 or 2, so a later block from
                // this value stays silent.
                c_MainScr.instance.chekWayMiss1 = 3;
                miss1 = true;
                StartCoroutine("f_carMisGoToOut");
            }
        }
        else f_carMission();
        
    }
    /// <summary>
    /// Drives mission car 1 to its stop point, way point 1, at 2 units per second, signals, then
    /// begins the repeating blocked-lane check.
    /// </summary>
    public IEnumerator f_carMisGoToCenter()
    {
        while (Vector3.Distance(ob_carToMission.transform.position, ml_wayForCarMIiss[1].position) > 0.01f)
        {
            ob_carToMission.transform.position = Vector3.MoveTowards(ob_carToMission.transform.position, ml_wayForCarMIiss[1].position, 2 * Time.deltaTime);
            yield return null;
        }
        ob_carToMission.GetComponentInChildren<Animator>().Play("signal");
        StartCoroutine("f_checkFreeWay");
    }

    /// <summary>
    /// Checks every 3 seconds. While the player shares the lane, it counts the wait, signals, plays
    /// one of three random clips and schedules itself again. Once the lane is free, the car leaves
    /// and the mission is marked complete. Example: a counter of -1 becomes 0, 1, 2 and 3 over four
    /// blocked checks, and the warning sound plays on the second and third.
    /// </summary>
    public IEnumerator f_checkFreeWay()
    {
        yield return new WaitForSeconds(3);
        if(pos_Mission_car == pos_Blue_car)
        {
            
            c_MainScr.instance.chekWayMiss1++;
            if (c_MainScr.instance.chekWayMiss1 < 3 && c_MainScr.instance.chekWayMiss1 > 0) { aud_starDell.Play(); }
            Animator anim = ob_carToMission.GetComponentInChildren<Animator>();
            anim.Play("signal");
            int r = Random.Range(0, 3);
            if (r == 0)
            { aud_mis1.clip = c_MainScr.instance.p_sound.ml_actionMadamGazel[10]; aud_mis1.Play(); }
            if (r == 1)
            { aud_mis1.clip = c_MainScr.instance.p_sound.ml_actionMadamGazel[0]; aud_mis1.Play(); }
            if (r == 2)
            { aud_mis1.clip = c_MainScr.instance.p_sound.ml_actionMadamGazel[1]; aud_mis1.Play(); }
            StartCoroutine("f_checkFreeWay");
        }
        else 
        {
            StartCoroutine("f_carMisGoToOut");
            c_MainScr.instance.missComplet1 = true;
        }
    }


    /// <summary>
    /// Moves mission car 1 toward way point 2 at 3 units per second. On arrival it frees the lane,
    /// parks the car at pos_idle, sets the counter to -1, clears the mission flags and queues
    /// f_game unless the game is finished.
    /// </summary>
    public IEnumerator f_carMisGoToOut()
    {
        // Ends any wait loop, so only this coroutine drives the car from here.
        StopCoroutine("f_checkFreeWay");
        CarMis1_use = true;
            while (Vector3.Distance(ob_carToMission.transform.position, ml_wayForCarMIiss[2].position) > 0.01f)
            {
                // If the player moves into this lane while the car is between its stop point and
                // the center marker on x, the car goes back to waiting. Stopping by name also
                // stops this running instance, so it does not continue past the yield below.
                if(pos_Mission_car == pos_Blue_car && ob_carToMission.transform.position.x > ml_wayForCarMIiss[1].position.x && ob_carToMission.transform.position.x < pos_center.transform.position.x)
                {
                    StartCoroutine("f_carMisGoToCenter");
                    StopCoroutine("f_carMisGoToOut");
                   yield return null;
                }
                // Signals while within 1 unit of way point 3.
                if(Vector3.Distance(ob_carToMission.transform.position, ml_wayForCarMIiss[3].transform.position) < 1)
                {
                    Animator anim = ob_carToMission.GetComponentInChildren<Animator>();
                    anim.Play("signal");
                }
                ob_carToMission.transform.position = Vector3.MoveTowards(ob_carToMission.transform.position, ml_wayForCarMIiss[2].position, 3 * Time.deltaTime);
                yield return null;
            }
        

        pos_Mission_car = me_positionPlayer.notUse;
        ob_carToMission.transform.position = pos_idle.transform.position;
        c_MainScr.instance.chekWayMiss1 = -1;
        CarMis1_use = false;
        miss1 = false;
        if (!c_MainScr.instance.GameFinish) { game_scr.Invoke("f_game", 1.5f); }
        ob_carToMission = null;
    }

    /// <summary>
    /// Starts the normal second mission when the smoke variant is not active and a lane has been
    /// set. The counter resets to -1 and the car enters at way point 2, opposite to mission 1.
    /// </summary>
    public void f_carMission2()
    {
        if (!miss4 && pos_Mission_car2 != me_positionPlayer.notUse)
        {
            c_MainScr.instance.chekWayMiss2 = -1;
            c_MainScr.instance.smoked = false;
            c_MainScr.instance.missComplet2 = false;
            StopCoroutine("f_carMis2GoToOut");
            ob_carToMission2 = ml_missionOneCars[nomberCar];
            nomberCar++;
            if (nomberCar == 45)
            {
                nomberCar = 0;
            }
            // Calls itself to take the next entry when the pick is the car already used by mission
            // 1.
            if (ob_carToMission != ob_carToMission2)
            {
                ob_carToMission2.transform.position = ml_wayForCarMIiss2[2].position;

                if (pos_Blue_car == pos_Mission_car2)
                {
                    miss2 = true;
                    StartCoroutine("f_carMis2GoToB");
                    // Blocking from the start raises the counter from -1 to 0, which
                    // f_checkFreeWay2 then counts up from.
                    c_MainScr.instance.chekWayMiss2++;
                    aud_mis2.Play();
                }
                else
                {
                    miss2 = true;
                    // A car starting outside the player's lane gets counter 3. f_checkFreeWay2
                    // will not mark completion while the counter is exactly 3.
                    c_MainScr.instance.chekWayMiss2 = 3;
                    StartCoroutine("f_carMis2GoToOut");

                }
            }
            else f_carMission2();

        }
        
    }
    /// <summary>
    /// Drives the second car to its stop point, way point 3, at 2 units per second, then starts the
    /// 3-second blocked-lane check.
    /// </summary>
    public IEnumerator f_carMis2GoToB()
    {
 
            while (Vector3.Distance(ob_carToMission2.transform.position, ml_wayForCarMIiss2[3].position) > 0.01f)
            {
                ob_carToMission2.transform.position = Vector3.MoveTowards(ob_carToMission2.transform.position, ml_wayForCarMIiss2[3].position, 2 * Time.deltaTime);
                yield return null;
            }

            
            StartCoroutine("f_checkFreeWay2");
        
    }

    /// <summary>
    /// Moves the second car toward way point 0 at 3 units per second. It can hand control to
    /// f_goAWAYmiss3Car or back to f_carMis2GoToB, and on arrival it parks the car and frees the
    /// slot.
    /// </summary>
    public IEnumerator f_carMis2GoToOut()
    {
        StopCoroutine("f_checkFreeWay2");
        CarMis2_use = true;
        while (Vector3.Distance(ob_carToMission2.transform.position, ml_wayForCarMIiss2[0].position) > 0.01f)
        {
            // A lane clash with mission 1 starts a lane change. This branch has no yield, so the
            // rest of this frame's body still runs before the named stop takes effect.
            if(pos_Mission_car == pos_Mission_car2)
            {
                StartCoroutine("f_goAWAYmiss3Car");
                StopCoroutine("f_carMis2GoToOut");
            }
            // The x test is the reverse of mission 1's, because this car travels the other way: it
            // goes back to waiting only while between the center marker and its stop point.
            if (pos_Mission_car2 == pos_Blue_car && ob_carToMission2.transform.position.x < ml_wayForCarMIiss2[3].position.x && ob_carToMission2.transform.position.x > pos_center.transform.position.x)
            {
                StartCoroutine("f_carMis2GoToB");
                StopCoroutine("f_carMis2GoToOut");
                yield return null;
            }
            if (Vector3.Distance(ob_carToMission2.transform.position, ml_wayForCarMIiss2[1].transform.position) < 1)
            {
                Animator anim = ob_carToMission2.GetComponentInChildren<Animator>();
                anim.Play("signal");
            }
            ob_carToMission2.transform.position = Vector3.MoveTowards(ob_carToMission2.transform.position, ml_wayForCarMIiss2[0].position, 3 * Time.deltaTime);
            yield return null;
        }
        ob_carToMission2.transform.position = pos_idle.transform.position;
        pos_Mission_car2 = me_positionPlayer.notUse;
        CarMis2_use = false;
        miss2 = false;
        if (!c_MainScr.instance.GameFinish) { game_scr.Invoke("f_game", 1.5f); }
        ob_carToMission2 = null;
    }

    /// <summary>
    /// Checks every 3 seconds. While blocked, a set b_bt_purple on the panel makes the car change
    /// lanes. Otherwise the counter rises, a warning sound plays after incrementing into 0 to 2,
    /// one of two clips plays and the check repeats. Example: a counter of 0 becomes 1 and 2 with
    /// sound, then 3 without.
    /// </summary>
    public IEnumerator f_checkFreeWay2()
    {
        yield return new WaitForSeconds(3);
        if(pos_Mission_car2 == pos_Blue_car)
        {
            if(panel_scr.b_bt_purple) { StartCoroutine("f_goAWAYmiss3Car"); }
            else
            {
                c_MainScr.instance.chekWayMiss2++;
                if (c_MainScr.instance.chekWayMiss2 < 3 && c_MainScr.instance.chekWayMiss2 >= 0) { aud_starDell.Play(); }
                int r = Random.Range(0, 2);
                if (r == 0)
                {
                    aud_mis1.clip = c_MainScr.instance.p_sound.ml_actionMadamGazel[9];
                    aud_mis1.Play();
                }
                if (r == 1)
                {
                    aud_mis1.clip = c_MainScr.instance.p_sound.ml_actionMadamGazel[2];
                    aud_mis1.Play();
                }
                StartCoroutine("f_checkFreeWay2");
            }
        }
        else 
        {
            // Once the lane is free, completion is recorded unless the counter is exactly 3. The
            // car leaves in either case.
            if (c_MainScr.instance.chekWayMiss2 != 3) { c_MainScr.instance.missComplet2 = true; }
            StartCoroutine("f_carMis2GoToOut"); 
        }
    }


    /// <summary>
    /// Moves the second car to the top lane's point 3 at 5 units per second, claiming the top
    /// street on each frame. It runs only while the car's recorded lane is not down and the center
    /// street is unclaimed; otherwise it tries again every 2 seconds.
    /// </summary>
    public IEnumerator f_misCar2toTOp()
    {
        if(pos_Mission_car2 != me_positionPlayer.down && !b_street2Use)
        {
            while (Vector3.Distance(ob_carToMission2.transform.position, ml_topRoadPoints[3].position) > 0.01f)
            {
                b_street1Use = true;
                ob_carToMission2.transform.position = Vector3.MoveTowards(ob_carToMission2.transform.position, ml_topRoadPoints[3].position, 5 * Time.deltaTime);
                yield return null;
            }
            // No Clear here, so the list grows by four and indices 0 to 3 now name the top lane
            // that f_carMis2GoToOut drives along.
            ml_wayForCarMIiss2.Insert(0, ml_topRoadPoints[0]);
            ml_wayForCarMIiss2.Insert(1, ml_topRoadPoints[1]);
            ml_wayForCarMIiss2.Insert(2, ml_topRoadPoints[2]);
            ml_wayForCarMIiss2.Insert(3, ml_topRoadPoints[3]);
            b_carChengeStreet = false;
            // Moving aside counts as completing the second mission before the car drives out.
            c_MainScr.instance.missComplet2 = true;
            StartCoroutine("f_carMis2GoToOut");
            StopCoroutine("f_goAWAYmiss3Car");
            StopCoroutine("f_misCar2toTOp");
        }
        else
        {
            yield return new WaitForSeconds(2);
            StartCoroutine("f_misCar2toTOp");
        }
        
    }

    /// <summary>
    /// Center-lane version of the lane change. It has no precondition and claims the center street
    /// while moving at 5 units per second.
    /// </summary>
    public IEnumerator f_misCar2toCenter()
    {
        
            while (Vector3.Distance(ob_carToMission2.transform.position, ml_centerRoadPoints[3].position) > 0.01f)
            {
                b_street2Use = true;
                ob_carToMission2.transform.position = Vector3.MoveTowards(ob_carToMission2.transform.position, ml_centerRoadPoints[3].position, 5 * Time.deltaTime);
                yield return null;
            }
            // Prepends the center lane so indices 0 to 3 refer to it. The old entries stay behind
            // them.
            ml_wayForCarMIiss2.Insert(0, ml_centerRoadPoints[0]);
            ml_wayForCarMIiss2.Insert(1, ml_centerRoadPoints[1]);
            ml_wayForCarMIiss2.Insert(2, ml_centerRoadPoints[2]);
            ml_wayForCarMIiss2.Insert(3, ml_centerRoadPoints[3]);
            b_carChengeStreet = false;
            c_MainScr.instance.missComplet2 = true;
            StartCoroutine("f_carMis2GoToOut");
            StopCoroutine("f_goAWAYmiss3Car");
            StopCoroutine("f_misCar2toCenter");
        


    }

    /// <summary>
    /// Down-lane version. It waits 2 seconds and retries while the car's lane is top or the center
    /// street is claimed.
    /// </summary>
    public IEnumerator f_misCar2toDown()
    {
        if (pos_Mission_car2 != me_positionPlayer.top && !b_street2Use)
        {
            while (Vector3.Distance(ob_carToMission2.transform.position, ml_downRoadPoints[3].position) > 0.01f)
            {
                b_street3Use = true;
                ob_carToMission2.transform.position = Vector3.MoveTowards(ob_carToMission2.transform.position, ml_downRoadPoints[3].position, 5 * Time.deltaTime);
                yield return null;
            }
            // Prepends the down lane so indices 0 to 3 refer to it for the drive-out.
            ml_wayForCarMIiss2.Insert(0, ml_downRoadPoints[0]);
            ml_wayForCarMIiss2.Insert(1, ml_downRoadPoints[1]);
            ml_wayForCarMIiss2.Insert(2, ml_downRoadPoints[2]);
            ml_wayForCarMIiss2.Insert(3, ml_downRoadPoints[3]);
            c_MainScr.instance.missComplet2 = true;
            b_carChengeStreet = false;
            StartCoroutine("f_carMis2GoToOut");
            StopCoroutine("f_goAWAYmiss3Car");
            StopCoroutine("f_misCar2toDown");
        }
        else
        {
            yield return new WaitForSeconds(2);
            StartCoroutine("f_misCar2toDown");
        }
        
    }

    /// <summary>
    /// Picks the first lane, in the order top, center, down, whose street is unclaimed and which
    /// the player is not in. It releases the street flag for the car's current lane, records the
    /// new lane and starts the matching move. Example: player in top and top street free means top
    /// is skipped and center is tried.
    /// </summary>
    public IEnumerator f_goAWAYmiss3Car()
    {
        // Stops the blocked-lane loop first, so no further checks run during the lane change.
        StopCoroutine("f_checkFreeWay2");
        if (!b_street1Use && pos_Blue_car != me_positionPlayer.top)
        {
            b_carChengeStreet = true;
            if (pos_Mission_car2 == me_positionPlayer.top) { b_street1Use = false; }
            if (pos_Mission_car2 == me_positionPlayer.center) { b_street2Use = false; }
            if (pos_Mission_car2 == me_positionPlayer.down) { b_street3Use = false; }
            pos_Mission_car2 = me_positionPlayer.top;
            StartCoroutine("f_misCar2toTOp");
            StopCoroutine("f_goAWAYmiss3Car");
            yield return null;
        }
        else  if (!b_street2Use && pos_Blue_car != me_positionPlayer.center)
        {
            b_carChengeStreet = true;
            if (pos_Mission_car2 == me_positionPlayer.top) { b_street1Use = false; }
            if (pos_Mission_car2 == me_positionPlayer.center) { b_street2Use = false; }
            if (pos_Mission_car2 == me_positionPlayer.down) { b_street3Use = false; }
            pos_Mission_car2 = me_positionPlayer.center;
            StartCoroutine("f_misCar2toCenter");
            StopCoroutine("f_goAWAYmiss3Car");
            yield return null;
        }
        else  if (!b_street3Use && pos_Blue_car != me_positionPlayer.down)
        {
            b_carChengeStreet = true;
           
            if (pos_Mission_car2 == me_positionPlayer.top) { b_street1Use = false; }
            if (pos_Mission_car2 == me_positionPlayer.center) { b_street2Use = false; }
            if (pos_Mission_car2 == me_positionPlayer.down) { b_street3Use = false; }        
            pos_Mission_car2 = me_positionPlayer.down;
            StartCoroutine("f_misCar2toDown");
            StopCoroutine("f_goAWAYmiss3Car");
            yield return null;
        }
        yield return null;
        
    }

    /// <summary>
    /// Starts the rain event: plays its clip and the rain sound, shows and animates ob_rain, marks
    /// mission 3 active and incomplete, and checks the roof 3 seconds later.
    /// </summary>
    public void f_rainOn()
    {
        aud_rain1.clip = c_MainScr.instance.p_sound.ml_actionMadamGazel[3];
        aud_rain1.Play();
        c_MainScr.instance.missComplet3 = false;
        miss3 = true;
        ob_rain.SetActive(true);
        ob_rain.GetComponent<Animator>().Play("rain");
        aud_rain.Play();
        Invoke("f_checkArain", 3);
    }
    /// <summary>
    /// Polls every 3 seconds. While the panel's roof is closed, the rain counter rises. Once the
    /// roof is open, the rain ends 5 seconds later. Example: roof closed at 3 s and 6 s and open at
    /// 9 s adds 2, and rain stops at 14 s.
    /// </summary>
    public void f_checkArain()
    {
        if(panel_scr.roofOpen == true)
        {
            Invoke("f_rainOff", 5);
        }
        else 
        {
            c_MainScr.instance.chekWayMiss3 ++;
            Invoke("f_checkArain", 3);
        }
    }

    /// <summary>
    /// Completes and resets the rain event. Update also calls it every frame after the game ends,
    /// which only hides and stops the rain again.
    /// </summary>
    public void f_rainOff()
    {
        c_MainScr.instance.missComplet3 = true;
        c_MainScr.instance.chekWayMiss3 = 0;
        ob_rain.GetComponent<Animator>().Play("stop");
        aud_rain.Stop();
        ob_rain.SetActive(false);
        if (!c_MainScr.instance.GameFinish) { game_scr.Invoke("f_game", 1.5f); }
        miss3 = false;
    }

    /// <summary>
    /// Builds a 50-entry car order by inserting random pool cars at the front. From the third entry
    /// on, a new head that equals either of the next two is re-rolled up to twice, so a repeat can
    /// still remain.
    /// </summary>
    public void f_missinCarMix()
    {
        int k = 0;
        ml_missionOneCars.Clear();
        while (k < 50)
        {
             k ++;

            int random = Random.Range(0, 13);
            ml_missionOneCars.Insert(0, ml_missionCars[random]);
            // At k = 3 the list first holds three entries, so indices 0 to 2 exist. Checking
            // earlier would read past the end.
            if (k > 2)
            {
              if(ml_missionOneCars[0] == ml_missionOneCars[1] || ml_missionOneCars[0] == ml_missionOneCars[2])
              {
                  ml_missionOneCars.RemoveAt(0);
                  ml_missionOneCars.Insert(0, ml_missionCars[Random.Range(0, 13)]);
                    if (ml_missionOneCars[0] == ml_missionOneCars[1] || ml_missionOneCars[0] == ml_missionOneCars[2])
                    {
                        ml_missionOneCars.RemoveAt(0);
                        ml_missionOneCars.Insert(0, ml_missionCars[Random.Range(0, 13)]);
                    }
                }  
            }
        }
    }


    /// <summary>
    /// Starts the smoke variant of the second mission unless the normal one is active. It reuses
    /// ob_carToMission2 and way list 2, sets smoked, resets the counter to -1 and drives in from
    /// way point 2 without first checking the player's lane.
    /// </summary>
    public void f_carMissionWSmoke()
    {
        if (!miss2)
        {
            c_MainScr.instance.chekWayMiss4 = -1;
            miss4 = true;
            c_MainScr.instance.missComplet4 = false;
            StopCoroutine("f_carMis2WSmoKeGoOuT");
            c_MainScr.instance.smoked = true;
            ob_carToMission2 = ml_missionOneCars[nomberCar];
            nomberCar++;
            if (nomberCar == 45)
            {
                nomberCar = 0;
            }
            // Calls itself to take the next entry when the pick matches mission 1's car.
            if (ob_carToMission != ob_carToMission2)
            {
                ob_carToMission2.transform.position = ml_wayForCarMIiss2[2].position;
                StartCoroutine("f_carMisWhithSmokeGTB");
                aud_mis4.Play();
            }
            else f_carMissionWSmoke();
        }
    }
    /// <summary>
    /// Drives the smoke car to way point 3 at 2 units per second, then starts its 2-second check.
    /// The static c_MainScr.endGame being true skips both, leaving the car at its entry point.
    /// </summary>
    public IEnumerator f_carMisWhithSmokeGTB()
    {
        if (!c_MainScr.endGame)
        {
            while (Vector3.Distance(ob_carToMission2.transform.position, ml_wayForCarMIiss2[3].position) > 0.01f)
            {
                ob_carToMission2.transform.position = Vector3.MoveTowards(ob_carToMission2.transform.position, ml_wayForCarMIiss2[3].position, 2 * Time.deltaTime);
                yield return null;
            }
            
            StartCoroutine("f_checkFreeWayWsmoke");
        }
        
    }
    /// <summary>
    /// Drives the smoke car toward way point 0 at 3 units per second without handing back to
    /// waiting. It signals within 1 unit of the center marker, and on arrival clears miss4, the
    /// slot and smoked, and queues f_game unless the game is finished.
    /// </summary>
    public IEnumerator f_carMis2WSmoKeGoOuT()
    {
        CarMis2_use = true;
        StopCoroutine("f_checkFreeWayWsmoke");
        while (Vector3.Distance(ob_carToMission2.transform.position, ml_wayForCarMIiss2[0].position) > 0.01f)
        {
            if(Vector3.Distance(ob_carToMission2.transform.position, pos_center.transform.position) < 1)
            {
                Animator anim = ob_carToMission2.GetComponentInChildren<Animator>();
                anim.Play("signal");
            }
            ob_carToMission2.transform.position = Vector3.MoveTowards(ob_carToMission2.transform.position, ml_wayForCarMIiss2[0].position, 3 * Time.deltaTime);
            yield return null;
        }
        ob_carToMission2.transform.position = pos_idle.transform.position;
        miss4 = false;
        pos_Mission_car2 = me_positionPlayer.notUse;
        c_MainScr.instance.smoked = false;
        if (!c_MainScr.instance.GameFinish) { game_scr.Invoke("f_game", 1.5f); }
        CarMis2_use = false;
        ob_carToMission2 = null;
    }
    /// <summary>
    /// Checks every 2 seconds. A free lane sends the car out with counter 4 and marks completion
    /// only if the panel's window is open at that moment. While blocked, a closed window counts up
    /// and an open window marks completion if the counter is below 3.
    /// </summary>
    public IEnumerator f_checkFreeWayWsmoke()
    {
        yield return new WaitForSeconds(2);
        if(pos_Mission_car2 != pos_Blue_car)
        {
            StartCoroutine("f_carMis2WSmoKeGoOuT");
            c_MainScr.instance.chekWayMiss4 = 4;
            if (panel_scr.windowOpen) { c_MainScr.instance.missComplet4 = true; }
        }
        else
        {   
            if(!panel_scr.windowOpen)
            {
                // The sound is tested before the increment here, unlike f_checkFreeWay2. Example:
                // starting at -1, blocked checks play sound at 0, 1 and 2 and stay silent at -1
                // and 3.
                if (c_MainScr.instance.chekWayMiss4 < 3 && c_MainScr.instance.chekWayMiss4 >= 0) { aud_starDell.Play(); }
                c_MainScr.instance.chekWayMiss4++;
            }
            else
            {
                if(c_MainScr.instance.chekWayMiss4 < 3) { c_MainScr.instance.missComplet4 = true; }
            }
            
            StartCoroutine("f_checkFreeWayWsmoke");
            
        }
    }





    
}
