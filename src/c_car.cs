/*
 * Car effects on request: plays the horn and bonnet sounds, and switches window, roof and bonnet
 * objects on or off. f_checkWindow reapplies the open window when panel_scr.windowOpen is set.
 */
using UnityEngine;

public class c_car : MonoBehaviour {

    public GameObject ob_winOld;
    public GameObject ob_winNew;
    public GameObject ob_winDOWN;
    public GameObject ob_roof;
    public GameObject ob_carOpenKapot;
    public AudioSource aud_fafa;
    public AudioSource aud_HoodUp;
    public AudioSource aud_HoodDown;
    public c_paenl panel_scr;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void f_AudFafa()
    {
        aud_fafa.Play();
    }
    public void f_AudHooDUp()
    {
        aud_HoodUp.Play();
    }
    public void f_AudHoodDown()
    {
        aud_HoodDown.Play();
    }
    public void f_widowOpen()
    {
        Debug.Log("1");
        ob_winOld.SetActive(false);
        ob_winNew.SetActive(true);
        ob_winDOWN.SetActive(false);
    }
    /// <summary>
    /// Closing restores ob_winOld but leaves ob_winDOWN as it is. Only f_widowAlreadyClose shows
    /// ob_winDOWN, and only f_widowOpen hides it.
    /// </summary>
    public void f_widowClose()
    {
        Debug.Log("2");
        ob_winOld.SetActive(true);
        ob_winNew.SetActive(false);
    }
    public void f_widowAlreadyClose()
    {
        ob_winDOWN.SetActive(true);
    }
    public void f_roofOpen()
    {
        ob_roof.SetActive(true);
    }
    public void f_roofClose()
    {
        ob_roof.SetActive(false);
    }
    public void f_kapotOpen()
    {
        ob_carOpenKapot.SetActive(true);
    }
    public void f_kapotClose()
    {
        ob_carOpenKapot.SetActive(false);
    }
    public void f_checkWindow()
    {
        if (panel_scr.windowOpen)
        {
            print("check a window");
            f_widowOpen();
        }
    }
}
