/*
 * Runs the arrival. The car drives to WayPointTaxi1 while this object follows LookAtPoint, then
 * the camera is handed to CameraController and the scene ends with a photo transition from
 * "Scene1" to "Scene2". Awake caches references and seats the characters. Update moves the car
 * every frame, LateUpdate does the following while needLook is set, and Process orders the steps
 * and clears needLook to hand control over. WayPointTaxi1 is public, but Awake always overwrites
 * it with the object found by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Scene1_End : MonoBehaviour
{
    public Transform car;
    Transform LookAtPoint;
    public Transform WayPointTaxi1;
    PlayerController pepaController;
    PlayerController georgeController;
    PlayerController mamaController;
    PlayerController papaController;

    bool needLook = false;

    void Awake()
    {
        pepaController = GameObject.Find("Pepa").GetComponent<PlayerController>();
        georgeController = GameObject.Find("George").GetComponent<PlayerController>();
        mamaController = GameObject.Find("Hippo_mama").GetComponent<PlayerController>();
        papaController = GameObject.Find("Hippo_papa").GetComponent<PlayerController>();
        LookAtPoint = GameObject.Find("LookAtPoint").transform;
        WayPointTaxi1 = GameObject.Find("WayPointTaxi1").transform;

        pepaController.animPlayer.SetBool("sitIdle", true);
        georgeController.animPlayer.SetBool("sitIdle", true);
        mamaController.animPlayer.SetBool("sitIdle", true);
        papaController.animPlayer.SetBool("sitIdle", true);
        if (!StaticParams.isSound)
            GameObject.Find("blue car").GetComponent<AudioSource>().enabled = false;

    }
    void Start()
    {
      
        StartCoroutine(Process());
        
        // The photo, with its camera sound, fires 5 seconds after Start, separately from Process.
        StartCoroutine(AnimEffect(pepaController, 5, "photo"));
    }
    
    void Update()
    {
        // MoveTowards never overshoots, so the car ends exactly on the waypoint and the exact zero
        // test in Process can end. At 4 units per second, a 10-unit gap takes 2.5 seconds.
        // Assigning a Vector2 sets the car's z to 0.
        car.position = Vector2.MoveTowards(car.position, new Vector2(WayPointTaxi1.position.x, WayPointTaxi1.position.y), Time.deltaTime * 4);
        
    }

    private void LateUpdate()
    {
        // LateUpdate runs after every Update, so this object takes LookAtPoint's x and y after any
        // movement in that frame and keeps its own z.
        if (needLook)
            transform.position = new Vector3(LookAtPoint.transform.position.x, LookAtPoint.transform.position.y, transform.position.z);
    }

    IEnumerator Process()
    {
        needLook = true;

        StartCoroutine(StaticParams.AutoFade());
        yield return new WaitForSeconds(1.2f);
        SFX.PlayLoop("Машина едет");
        SoundEffectsController.Play_By_Name_Delayed("hp-2", true);
        // Vector2.Distance ignores z, so only the x and y gap to the waypoint must close.
        while (Vector2.Distance(car.position, WayPointTaxi1.position) != 0)
        {
            yield return new WaitForEndOfFrame();
        }
        GameObject.Find("blue car").GetComponent<Animator>().enabled = false;

        // needLook is cleared before control passes to CameraController, so LateUpdate stops
        // writing this object's position.
        needLook = false;
        CameraController.instance.AllowMove(true);
        CameraController.instance.SetTarget("car2");
        CameraController.instance.SetScale(5);
        CameraController.instance.SetSpeedScale(2);
        CameraController.instance.SetSpeedMove(2);
        // The driving loop stops only once CameraController reports that the camera is moving, and
        // the photo transition starts 2 seconds after that.
        yield return new WaitUntil(() => CameraController.instance.IsCameraInMoveNow());
        SFX.StopLoop("Машина едет");
        yield return new WaitForSeconds(2);
        StartCoroutine(StaticParams.Photo("Scene1", "Scene2"));
    }

    IEnumerator AnimEffect(PlayerController _pc, float _time, string _anim)
    {
        yield return new WaitForSeconds(_time);
        _pc.animPlayer.Play(_anim);
        SFX.Play("звук фотоаппарата",0.5f);
    }
}
