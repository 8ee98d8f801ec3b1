/*
 * Keeps the occupancy flags of three streets on c_Second up to date as objects pass trigger
 * points. Each trigger belongs to one point object, and every entry into it flips the flag of that
 * point's street. An object crossing two points of the same street, or the same point twice,
 * therefore leaves the flag as it was.
 */
using UnityEngine;

public class c_street : MonoBehaviour
{
    public GameObject poin;
    public c_Second scnd_scr;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    
    }

    void OnTriggerEnter(Collider other)
    {
        // The condition reduces to: no street change is under way, or the entering object is not
        // the second mission car, compared by name. During a street change, that car's crossings
        // leave the flags untouched.
        if (!scnd_scr.b_carChengeStreet || scnd_scr.b_carChengeStreet & scnd_scr.ob_carToMission2.name != other.name)
        {
            // Both "top" points share b_street1Use, both "center" points share b_street2Use and
            // both "down" points share b_street3Use. A point with any other name changes nothing.
            if (poin.name == "top_center")
            {
                if (!scnd_scr.b_street1Use)
                {
                    scnd_scr.b_street1Use = true;
                }
                else { scnd_scr.b_street1Use = false; }
            }
            if (poin.name == "top_B")
            {
                if (!scnd_scr.b_street1Use)
                {
                    scnd_scr.b_street1Use = true;
                }
                else { scnd_scr.b_street1Use = false; }
            }
            if (poin.name == "center_center")
            {
                if (!scnd_scr.b_street2Use)
                {
                    scnd_scr.b_street2Use = true;
                }
                else { scnd_scr.b_street2Use = false; }
            }
            if (poin.name == "center_B")
            {
                if (!scnd_scr.b_street2Use)
                {
                    scnd_scr.b_street2Use = true;
                }
                else { scnd_scr.b_street2Use = false; }
            }
            if (poin.name == "down_center")
            {
                if (!scnd_scr.b_street3Use)
                {
                    scnd_scr.b_street3Use = true;
                }
                else { scnd_scr.b_street3Use = false; }
            }
            if (poin.name == "down_B")
            {
                if (!scnd_scr.b_street3Use)
                {
                    scnd_scr.b_street3Use = true;
                }
                else { scnd_scr.b_street3Use = false; }
            }
        }
    }
}
