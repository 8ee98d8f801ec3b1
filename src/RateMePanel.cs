/*
 * Five-star rating panel. Start finds star1–star5 under the child "table", shows them all as empty
 * and wires the buttons. Clicking star n stores n and fills the first n stars. The "true" button
 * opens the store page for Application.identifier and saves RateMeShown = 1 only when four or more
 * stars were chosen, then hides the panel in every case. The "false" button hides the panel and,
 * once SetQuitApp has been called, makes CheckIsExitAllowe return true.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class RateMePanel : MonoBehaviour
{
	/// <summary>
	/// Stays 0 until a star is clicked, so pressing "true" with no stars opens nothing.
	/// </summary>
	private int currentCoice;

	public Sprite imageStarTrue;
	public Sprite imageStarFalse;

	public bool panelOnExit;
	private bool allowQuit = false;
	private List<GameObject> list_Stars = new List<GameObject>();

	void Start()
	{
		// Missing children named "table", "star1"–"star5", "true" or "false" make Find return null
		// and the setup throw.
		var table = transform.Find("table").gameObject;
        
		list_Stars.Add(table.transform.Find("star1").gameObject);
		list_Stars.Add(table.transform.Find("star2").gameObject);
		list_Stars.Add(table.transform.Find("star3").gameObject);
		list_Stars.Add(table.transform.Find("star4").gameObject);
		list_Stars.Add(table.transform.Find("star5").gameObject);

		foreach (var item in list_Stars)
		{
			item.GetComponent<Image>().overrideSprite = imageStarFalse;
		}

		Buttons();
	}

	private void Buttons()
	{
		list_Stars[0].GetComponent<Button>().onClick.AddListener(() =>
		{
			EnableStars(1);
		});

		list_Stars[1].GetComponent<Button>().onClick.AddListener(() =>
		{
			EnableStars(2);
		});

		list_Stars[2].GetComponent<Button>().onClick.AddListener(() =>
		{
			EnableStars(3);
		});

		list_Stars[3].GetComponent<Button>().onClick.AddListener(() =>
		{
			EnableStars(4);
		});

		list_Stars[4].GetComponent<Button>().onClick.AddListener(() =>
		{
			EnableStars(5);
		});

		transform.Find("true").GetComponent<Button>().onClick.AddListener(() =>
		{
			Debug.Log("OpenURL");
			if (currentCoice >= 4)
			{
				PlayerPrefs.SetInt("RateMeShown", 1);
				Application.OpenURL("market://details?id=" + Application.identifier);
			}
			gameObject.SetActive(false);
		});

		transform.Find("false").GetComponent<Button>().onClick.AddListener(() =>
		{
			gameObject.SetActive(false);
			if(panelOnExit)
			{
				allowQuit = true;
			}
		});
	}

	/// <summary>
	/// Clears every star first so lowering the score works. EnableStars(2) after a score of 4
	/// leaves stars 0–1 filled and 2–4 empty.
	/// </summary>
	private void EnableStars(int count)
	{
		Debug.Log(count);

		currentCoice = count;

		foreach (var item in list_Stars)
		{
			item.GetComponent<Image>().overrideSprite = imageStarFalse;
		}

		for (int i = 0; i < count; i++)
		{
			list_Stars[i].GetComponent<Image>().overrideSprite = imageStarTrue;
		}
	}

	public void SetQuitApp()
	{
		panelOnExit = true;
	}

	public bool CheckIsExitAllowe()
	{
		return allowQuit;
	}

	public void EnablePanel()
	{
		gameObject.SetActive(true);
	}

}
