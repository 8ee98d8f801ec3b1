/*
 * Scripted ending after payment. After the fade-in, four characters switch to bag idle animations
 * while CarAway drives the car to its waypoint in parallel. Pepa speaks, the walk types are
 * switched with staggered pauses, and all four start walking in the same frame. Once nobody is
 * walking, Mama turns, Pepa speaks again, and a photo transition leads from Scene2 to Scene3.
 * Every object named in Awake must exist in the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Scene2_End : MonoBehaviour
{
    private PlayerController pepaController;
    private PlayerController georgeController;
    private PlayerController mamaController;
    private PlayerController papaController;
    private Transform car;
    private Transform Way_Car;
    private Animator animCar;

    void Awake()
    {
        pepaController = GameObject.Find("Pepa").GetComponent<PlayerController>();
        georgeController = GameObject.Find("George").GetComponent<PlayerController>();
        mamaController = GameObject.Find("Hippo_mama").GetComponent<PlayerController>();
        papaController = GameObject.Find("Hippo_papa").GetComponent<PlayerController>();
        car = GameObject.Find("car2").transform;
        Way_Car = GameObject.Find("Way_Car").transform;
        animCar = GameObject.Find("blue car").GetComponent<Animator>();
    }

    void Start()
    {
        InitLayers();
        StartCoroutine(Process());
    }

    void InitLayers()
    {
        // Fixed order values, rising by 20 from Hippo_mama up to the car.
        StaticParams.SetOrderInLayer("Hippo_mama", 20);
        StaticParams.SetOrderInLayer("Hippo_papa", 40);
        StaticParams.SetOrderInLayer("George", 60);
        StaticParams.SetOrderInLayer("Pepa", 80);
        StaticParams.SetOrderInLayer("blue car", 100);
    }

    void Update()
    {
    }

    IEnumerator Process()
    {
        // The car's Animator stays off until CarAway enables it one second after it starts.
        animCar.enabled = false;
        StartCoroutine(StaticParams.AutoFade());
        yield return new WaitForSeconds(1.2f);
        pepaController.animPlayer.Play("bag_idle_pEpa");
        georgeController.animPlayer.Play("bag_idle_george");
        mamaController.animPlayer.Play("bag_idle_mama");
        papaController.animPlayer.Play("bag_idle_papa");
        StartCoroutine(CarAway());
        // TalkDelayed is polled once per frame, and the coroutine waits for as long as it returns
        // true.
        while (pepaController.TalkDelayed("hp-7"))
        {
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForSeconds(.2f);
        // The pauses of 0.2, 0.7, 0.5 and 0.8 s only stagger the walk-type changes; all four Walk
        // calls below are issued together.
        mamaController.WalkSetWalkAnimType(WalkAnimType.BagWalk);
        yield return new WaitForSeconds(.7f);
        papaController.WalkSetWalkAnimType(WalkAnimType.BagWalk);
        yield return new WaitForSeconds(.5f);
        georgeController.WalkSetWalkAnimType(WalkAnimType.BagWalk);
        yield return new WaitForSeconds(.8f);
        pepaController.WalkSetWalkAnimType(WalkAnimType.BagWalk);
        papaController.Walk("Way_PApa");
        georgeController.Walk("Way_George");
        mamaController.Walk("Way_Mama");
        pepaController.Walk("Way_Pepa");
        // Turns the car's Animator off again, whether or not CarAway's movement loop has finished.
        animCar.enabled = false;
        while (GroupWalkCheck())
        {
            yield return new WaitForEndOfFrame();
        }
        mamaController.WalkStop(WalkDirection.inverse);
        while (pepaController.TalkDelayed("hp-8"))
        {
            yield return new WaitForEndOfFrame();
        }
        StartCoroutine(StaticParams.Photo("Scene2", "Scene3"));
    }

    IEnumerator CarAway()
    {
        yield return new WaitForSeconds(1f);
        animCar.enabled = true;
        SFX.PlayLoop("Машина едет");
        // An exact != 0 test ends because MoveTowards lands exactly on the target once the
        // remaining distance is within one step. The speed is 5 units per second, and the looping
        // sound stops on arrival.
        while (Vector2.Distance(car.position, Way_Car.position) != 0)
        {
            car.position = Vector2.MoveTowards(car.position, Way_Car.position, Time.deltaTime * 5);
            yield return new WaitForEndOfFrame();
        }
        SFX.StopLoop("Машина едет");
    }

    bool GroupWalkCheck()
    {
        // True while any one of the four characters is still walking.
        return mamaController.WalkCheck() || papaController.WalkCheck() || pepaController.WalkCheck() ||
               georgeController.WalkCheck();
    }
}
