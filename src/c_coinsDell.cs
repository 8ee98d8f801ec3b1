/*
 * Handles one bonus star's trigger. A collider named car adds a coin to c_MainScr.resultCoins,
 * plays the sound and moneyTake, and removes the star after 0.5 s. The three start colliders
 * remove it at once.
 */
using UnityEngine;

public class c_coinsDell : MonoBehaviour {

    public c_Second sec_scr;
    public c_bonusCoins coinsMain_scr;
    public GameObject star;
    public GameObject star1;
    public GameObject shadow;
    public ParticleSystem ef1;
    public AudioSource audStar;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    private void OnTriggerEnter(Collider other)
    {
        if (other.name == "car")
        {
            audStar.Play();
            c_MainScr.instance.resultCoins += 1;
            Invoke("f_dell", 0.5f);
            star1.GetComponent<Animator>().Play("moneyTake");
        }
        // Matching is by object name, not tag.
        if (other.name == "top_start" || other.name == "center_start" || other.name == "down_start")
        {
            f_dell();
        }
        
    }
    public void f_dell()
    {
        
        Destroy(star.gameObject);
    }
}
