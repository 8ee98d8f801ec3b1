/*
 * Book animation helper that publishes itself as the static instance in Start, switches on one,
 * raises OnAnimEndedEvent with true, and hands a fixed clip name to SFX.Play.
 */
using UnityEngine;

public class book_anim : MonoBehaviour
{
	public static book_anim instance;
	public GameObject one;

	void Start ()
	{
		instance = this;
	}
		
	public static event AnimEnded OnAnimEndedEvent;
 	public delegate void AnimEnded(bool _bool);

	public void Order()
	{
		one.SetActive(true);
	}

	public void AnimEnd()
	{
		OnAnimEndedEvent(true);
	}
	
	public void PageSound()
	{
		SFX.Play("открывает книги, дает деньги");
	}
}
