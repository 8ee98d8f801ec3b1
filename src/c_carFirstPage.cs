/*
 * Start-page car actions: loads scene 2 to begin play. It also takes the family out by setting
 * c_MainScr.ob_b_bottons, hiding the in-car family and playing outFromCar, and shows the buttons.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;



public class c_carFirstPage : MonoBehaviour {
    public GameObject ob_famaly;
    public GameObject buttons;
    public GameObject ob_famalyIncar;
    public Vector3 temp_scale;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void f_gameStart()
    {
        // Index 2 follows the build settings order, so reordering scenes changes what loads.
        SceneManager.LoadScene(2);
    }
    public void f_famalyGoHome()
    {
        c_MainScr.instance.ob_b_bottons = true;
        ob_famalyIncar.SetActive(false);
        ob_famaly.GetComponent<Animator>().Play("outFromCar");

    }
    void f_palyAnim()
    {
        buttons.SetActive(true);        
    }
    public void f_offFamaly()
    {

    }
}
