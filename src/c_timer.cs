/*
 * Runs the mission clock. A chain of Invoke calls ticks once per second, counting
 * c_MainScr.instance.time up and turning the hand object by 3 degrees each tick. The game ends
 * when time passes 40 or when GameFinish is set elsewhere.
 */
using UnityEngine;

public class c_timer : MonoBehaviour
{
    public GameObject strelka;
    public int z;
    public static c_timer instance { get; private set; }
    public GameObject startPosStrelka;
    public resultFinal res_scr;
    public c_Second sec_scr;
    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Clearing GameFinish before f_time lets the first check schedule a tick.
        c_MainScr.instance.GameFinish = false;
        f_time();
        // Runs after f_time, but f_time only schedules the first tick, so this still records the
        // hand's rotation before it moves.
        startPosStrelka.transform.rotation = strelka.transform.rotation;
    }

    // Update is called once per frame
    void Update()
    {
    
    }


    public void f_time()
    {
        // From time 0, ticks run until time reaches 41: 41 ticks in all, leaving z 123 degrees
        // below its start value.
        if (c_MainScr.instance.time <= 40 & !c_MainScr.instance.GameFinish)
        {
            Invoke("f_radial", 1);
        }
        else
        {
            // Finishing reports to c_Second and resultFinal, sets GameFinish and fades to the
            // "Scene1_End" scene.
            sec_scr.f_endOfGame();
            c_MainScr.instance.GameFinish = true;
            res_scr.f_finGame();
            StartCoroutine(StaticParams.AutoFade("Scene1_End", false));
        }
    }

    void f_radial()
    {
        // z is an absolute angle written to the local z rotation, so the hand steps -3 degrees per
        // tick from z's start value.
        z = z - 3;
        c_MainScr.instance.time++;
        strelka.transform.localEulerAngles  = new Vector3(0, 0, z);
        f_time();
    }
}
