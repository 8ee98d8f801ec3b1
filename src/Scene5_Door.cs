/*
 * Handles one door of the corridor. Awake finds the room-number text, face object and tray point
 * in the door's prefab, Scene5 assigns the wanted item and room number, and a click runs Action.
 * Action plays the reaction for the door's type, Click waits for an optional sound, and Say lets
 * Pepa speak and then raises the static OnFinished event so Scene5 knows the reaction is over.
 * When the right item is chosen, GetThing moves it to the tray point.
 */
using System.Collections;
using UnityEngine;

public class Scene5_Door : MonoBehaviour
{

    // Статические
    public delegate void Finished(bool _finished);
    /// <summary>
    /// The event is static, so one subscriber hears every door. It is raised with true after each
    /// reaction.
    /// </summary>
    public static event Finished OnFinished;
    // Переменные для инспектора
    // Обычные
    public DoorType thisDoorType;
    /// <summary>
    /// Read by Scene5's hint coroutine to end the hints for this door.
    /// </summary>
    public bool isClichOnDoorDone;
    [HideInInspector]
    public Transform StopPoint;
    private GameObject TableFace;
    private TextMesh currrentTextMeshRoomNumber;
    public Scene5_PodnosParams myWantedThing;
    public Transform myWantedThingTransform;
    /// <summary>
    /// Set by Scene5.Start once the door is queued or parked.
    /// </summary>
    public bool isUsed = false;

    private void Awake()
    {
        
        StopPoint = transform.Find("StopPoint");
        // Searches the whole prefab from its root, inactive children included. If names repeat,
        // the last match wins.
        Transform[] rootTransformPrefab = transform.root.GetComponentsInChildren<Transform>(true);
        foreach (var item in rootTransformPrefab)
        {
            if (item.name == "Number room")
            {
                currrentTextMeshRoomNumber = item.GetComponent<TextMesh>();
            }
            else if (item.name == "TableFace")
            {
                TableFace = item.gameObject; //Entity
            }
            else if (item.name == "PodnosPoint")
            {
                myWantedThingTransform = item ; 
            }
        }
    }
    private void Start()
    {
        // Only the giraffe door changes layers at start: it moves the giraffe to the Background
        // layer and gives the giraffe and its wall negative orders.
        switch (thisDoorType)
        {
            case DoorType.giraffe:
                {
                    StaticParams.SetLayer("Jiraffe_papa", "Background");
                    StaticParams.SetOrderInLayer("Jiraffe_papa", -20);
                    StaticParams.SetOrderInLayer("WalllGiraffe", -30);
                    break;
                }
        }
    }

    public void Action(PlayerController _pepa)
    {
        // The hint for this door stops as soon as the door is clicked.
        Scene5.instance.StopHelper();
        GetComponent<Animator>().Play("TurnTable");
        Debug.Log("Clicked On Door " + thisDoorType);
        switch (thisDoorType)
        {
            case DoorType.nosorog:
                {
                    // Each case turns on its own animator or effect object, then starts Click with
                    // Pepa's phrase and an optional sound name.
                    transform.parent.GetComponent<Animator>().enabled=true;
                    
                    StartCoroutine(Click(_pepa, "hp-25", "richanie"));
                    break;
                }
            case DoorType.giraffe:
                {
                    transform.root.GetComponent<Animator>().enabled = true;

                    StartCoroutine(Click(_pepa,"hp-27","hp-26"));
                    break;
                }
            case DoorType.lenivec:
                {
                    (Helpers.Find("Door3_sleepParticle", typeof(GameObject)) as GameObject).SetActive(true);

                    StartCoroutine(Click(_pepa, "hp-28", "zevanie"));

                    break;
                }
            case DoorType.bizon:
                {
                    (Helpers.Find("Effect_bizon", typeof(GameObject)) as GameObject).SetActive(true);

                    StartCoroutine(Click(_pepa, "hp-29", "m-1"));
                    break;
                }
            case DoorType.bober:
                {
                    GameObject water_effect = Helpers.Find("water_effect", typeof(GameObject)) as GameObject;
                    StaticParams.SetOrderInLayer(water_effect.transform, 5);
                    water_effect.SetActive(true);
                    StartCoroutine(Click(_pepa, "hp-30", "m-2"));
                    break;
                }
            case DoorType.coon:
                {
                    StartCoroutine(Click(_pepa, "hp-31", "m-3"));
                    break;
                }
            case DoorType.cat:
                {
                    (Helpers.Find("Particle_Sing_01", typeof(GameObject)) as GameObject).SetActive(true);
                    // An empty sound name makes Click skip the sound step.
                    StartCoroutine(Click(_pepa, "hp-32", ""));
                    break;
                }
            case DoorType.reserved:
                {
                    StartCoroutine(Click(_pepa, "hp-33", ""));
                    break;
                }
            case DoorType.hippo:
                {
                    StartCoroutine(Click(_pepa, "hp-34", ""));

                    break;
                }
        }


    }

    /// <summary>
    /// Plays the named sound through SoundEffectsController and loops while IsThisClipEnded(hash)
    /// returns true before Pepa speaks.
    /// </summary>
    private IEnumerator Click(PlayerController _pepa, string pepaPhrase, string soundEffect)
    {
        if(soundEffect != "")
        {
            int hash = SoundEffectsController.Play_By_Name_Delayed(soundEffect, true);
            while (SoundEffectsController.IsThisClipEnded(hash))
            {
                yield return new WaitForEndOfFrame();
            }
        }
        
        StartCoroutine(Say(_pepa, pepaPhrase));
       
    }
    #region Helper
    private IEnumerator Say(PlayerController _pepa, string _phrase)
    {
        SoundEffectsController.StopAll();
        // Holds while TalkDelayed reports the phrase as playing, then waits 1 s before raising the
        // event.
        while (_pepa.TalkDelayed(_phrase, true))
        {
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForSeconds(1f);

        // This releases Scene5.Process from its isDoorActionsEnded wait.
        OnFinished(true);

    }
    public void MakeHelperEffect()
    {

    }
    #endregion
    #region Visuals
    /// <summary>
    /// Scene5 passes the queue position + 1, so the first queued door shows 1.
    /// </summary>
    public void SetRoomNumber(int _num)
    {
        currrentTextMeshRoomNumber.text = _num.ToString();
    }
    public void ShowCurrentFace()
    {
        TableFace.SetActive(true);
    }
    #endregion
    #region Thing
    public void GetThing()
    {
        // Disabling the item's Animator stops the ThingsHelper animation from running on it while
        // it moves.
        myWantedThing.goSceneThing.GetComponent<Animator>().enabled=false;
        StartCoroutine(GetMyThing());


    }
    /// <summary>
    /// Each frame moves the item Time.deltaTime * 5 of the remaining way to the tray point. At 60
    /// fps that is about 8 percent per frame, so the item slows down near the end. The loop stops
    /// once it is within 0.005 units.
    /// </summary>
    private IEnumerator GetMyThing()
    {
        StartCoroutine(StaticParams.LerpColor(myWantedThing.goSceneThing, 0));
        do
        {
            myWantedThing.goSceneThing.transform.position = Vector2.Lerp(myWantedThing.goSceneThing.transform.position, myWantedThingTransform.position, Time.deltaTime * 5);
            yield return new WaitForEndOfFrame();

        } while (Vector2.Distance(myWantedThing.goSceneThing.transform.position, myWantedThingTransform.position) > 0.005f);

    }

    #endregion
}
/// <summary>
/// One wanted item: Scene5 matches the clicked collider's name against thingName, GetThing moves
/// goSceneThing, and the pig says phrase.
/// </summary>
[System.Serializable]
public class Scene5_PodnosParams
{
    public string thingName;
    public GameObject goSceneThing;
    public string phrase;
    public bool isSelected;


}
