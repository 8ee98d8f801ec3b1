/*
 * Holds a lift button's number, its phrase text and a door decoration object, and can play the
 * button's helper animation.
 */
using UnityEngine;

public class Scene3_Lift_OnButtons : MonoBehaviour
{
    /// <summary>
    /// Range only constrains the Inspector field; code can still assign any int.
    /// </summary>
    [Range(1, 12)]
    public int number;
    public string phrase;
    public GameObject goDoorDecoration;

    public void HelperPlayAnim()
    {
        GetComponent<Animator>().Play("LiftButtonHelper");
    }
}
