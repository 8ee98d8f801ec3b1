/*
 * Keeps its object alive across scene loads until c_MainScr.endGame turns true, then destroys it
 * at once.
 */
using UnityEngine;

public class c_allive : MonoBehaviour {

    void Awake()
    {
        DontDestroyOnLoad(this.transform.gameObject);
    }
	void Update () {

        if (c_MainScr.endGame == true)
        {
            DestroyImmediate(this.transform.gameObject);
        }
		
	}
}
