/*
 * Each frame, once the game is finished, parks this car off-screen in its idle animation unless it
 * is one of the two mission cars. It also shows the smoke only while the shared smoked flag is set
 * and this car is the second mission car.
 */
using UnityEngine;

public class c_smokeForCar : MonoBehaviour
{
    public GameObject ob_car;
    public GameObject ob_smoke;
    public c_Second scnd_scr;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // A single & on bools evaluates both sides and acts as a logical AND.
        if (c_MainScr.instance.GameFinish & scnd_scr.ob_carToMission2 != ob_car & scnd_scr.ob_carToMission != ob_car)
        {
            ob_car.transform.position = new Vector3(-30, 0, 0);
            ob_car.GetComponentInChildren<Animator>().Play("idle");
        }
        if (c_MainScr.instance.smoked & scnd_scr.ob_carToMission2 == ob_car)
        {
            f_smokeOn();
        }
        else
        {
            f_smokeOff();
        }
    }

    public void f_palaySound()
    {
    }

    public void f_smokeOn()
    {
        // The smoke object is activated before Play here and deactivated only after Play in
        // f_smokeOff, so its Animator is active whenever Play is called.
        ob_smoke.SetActive(true);
        ob_smoke.GetComponent<Animator>().Play("smoke");
    }

    public void f_smokeOff()
    {
        ob_smoke.GetComponent<Animator>().Play("stop");
        ob_smoke.SetActive(false);
    }
}
