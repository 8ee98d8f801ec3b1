/*
 * Moves the first button to the world origin when the second button is inactive, and leaves it
 * where it is otherwise.
 */
using UnityEngine;

public class SetManager : MonoBehaviour
{
    public GameObject[] Btns;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }
    void SetBtn()
    {
        if (Btns[1].activeSelf == true)
        {
        }
        else 
        {
            Btns[0].transform.position = new Vector3(0, 0, 0);
        }
    }
}
