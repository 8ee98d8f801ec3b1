/*
 * Per-car sound. While this car is either of c_Second's two mission cars and fin is false, its
 * engine sound loops; otherwise it stops. f_busFafa picks a horn by the object's tag.
 */
using UnityEngine;

public class c_carSignal : MonoBehaviour {

    public AudioSource audBusFafa;
    public AudioSource audRacFafa;
    public AudioSource audTravFafa;
    public AudioSource audPolicFafa;
    public AudioSource audMailFafa;
    public AudioSource sound_car;
    public GameObject ob_car;
    public c_Second scnd_scr;
    public bool key; 
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if ((this.ob_car == this.scnd_scr.ob_carToMission & !this.scnd_scr.fin) || (this.ob_car == this.scnd_scr.ob_carToMission2 & !this.scnd_scr.fin))
        {
            // key records that the loop has started, so Play runs once instead of every frame. The
            // else branch clears key so the sound can restart later.
            if(key == false)
                f_playAud();
        }
        else
        {
            key = false;
            sound_car.Stop();
            sound_car.GetComponent<AudioSource>().loop = false;
        }
	}
    public void f_playAud()
    {
        sound_car.GetComponent<AudioSource>().loop = true;
        key = true;
        sound_car.Play();
    }
    public void f_busFafa()
    {
        // A tag outside these five plays no horn; an object has one tag, so at most one horn
        // plays.
        if(this.gameObject.tag == "bus")
            audBusFafa.Play();
        if (this.gameObject.tag == "mail")
            audMailFafa.Play();
        if (this.gameObject.tag == "police")
            audPolicFafa.Play();
        if (this.gameObject.tag == "traveler")
            audTravFafa.Play();
        if (this.gameObject.tag == "racing")
            audRacFafa.Play();
    }
}
