/*
 * Shows the round's score and coin count as two digit sprites each while c_MainScr reports the
 * game unfinished, and moves the panel off screen once the game is finished. Each unfinished frame
 * restores the panel's start position, plays a sound and star animation when the score changes,
 * and splits both values into tens and units.
 */
using UnityEngine;

public class resulOfTheGame : MonoBehaviour
{
	public SpriteRenderer result;
	public SpriteRenderer result_1;
	public SpriteRenderer resultCoins;
	public SpriteRenderer resultCoins1;

	public GameObject mainPanel;

	public Vector3 startPosPanel;

	public Sprite n1;
	public Sprite n2;
	public Sprite n3;
	public Sprite n4;
	public Sprite n5;
	public Sprite n6;
	public Sprite n7;
	public Sprite n8;
	public Sprite n9;
	public Sprite n0;

	public Animator anim_star;
	public int res_temp;
	public AudioSource aud_str;

	// Use this for initialization
	void Start ()
	{
		// Captured once, so Update can snap the panel back after a finished game has moved it.
		startPosPanel = mainPanel.transform.localPosition;
	}
	
	// Update is called once per frame
	void Update ()
	{	
		if (!c_MainScr.instance.GameFinish)
		{
			if(startPosPanel != mainPanel.transform.localPosition)
				mainPanel.transform.localPosition = startPosPanel;

			// res_temp holds the last score seen, so the sound and animation play once per change,
			// not every frame.
			if(res_temp != c_MainScr.instance.resultGame)
			{
				aud_str.Play();
				anim_star.Play("Anim");
				res_temp = c_MainScr.instance.resultGame;
			}

			// Example: a score of 47 gives tens 4 and units 47 - 40 = 7. At 100 and above the tens
			// value passes 9 and matches no branch, so result_1 keeps its previous sprite.
			int scoreTens = (c_MainScr.instance.resultGame / 10);
			int scoreUnits = c_MainScr.instance.resultGame - (scoreTens * 10);

			if(scoreUnits == 0)
				result.sprite = n0;
			if(scoreUnits == 1)
				result.sprite = n1;
			if(scoreUnits == 2)
				result.sprite = n2;
			if(scoreUnits == 3)
				result.sprite = n3;
			if(scoreUnits == 4)
				result.sprite = n4;
			if(scoreUnits == 5)
				result.sprite = n5;
			if(scoreUnits == 6)
				result.sprite = n6;
			if(scoreUnits == 7)
				result.sprite = n7;
			if(scoreUnits == 8)
				result.sprite = n8;
			if(scoreUnits == 9)
				result.sprite = n9;

			if(scoreTens == 1)
				result_1.sprite = n1;
			if(scoreTens == 2)
				result_1.sprite = n2;
			if(scoreTens == 3)
				result_1.sprite = n3;
			if(scoreTens == 4)
				result_1.sprite = n4;
			if(scoreTens == 5)
				result_1.sprite = n5;
			if(scoreTens == 6)
				result_1.sprite = n6;
			if(scoreTens == 7)
				result_1.sprite = n7;
			if(scoreTens == 8)
				result_1.sprite = n8;
			if(scoreTens == 9)
				result_1.sprite = n9;
			// A zero tens digit clears the sprite, so 7 shows as one digit rather than 07.
			if(scoreTens == 0)
				result_1.sprite = null;


			// Coins use the same split; for example, 12 gives tens 1 and units 2.
			int coinsTens = (c_MainScr.instance.resultCoins / 10);
			int coinsUnits = c_MainScr.instance.resultCoins - (coinsTens * 10);

			if(coinsUnits == 0)
				resultCoins.sprite = n0;

			if(coinsUnits == 1)
				resultCoins.sprite = n1;

			if(coinsUnits == 2)
				resultCoins.sprite = n2;

			if(coinsUnits == 3)
				resultCoins.sprite = n3;

			if(coinsUnits == 4)
				resultCoins.sprite = n4;

			if(coinsUnits == 5)
				resultCoins.sprite = n5;

			if(coinsUnits == 6)
				resultCoins.sprite = n6;

			if(coinsUnits == 7)
				resultCoins.sprite = n7;

			if(coinsUnits == 8)
				resultCoins.sprite = n8;

			if(coinsUnits == 9)
				resultCoins.sprite = n9;




			if(coinsTens == 1)
				resultCoins1.sprite = n1;

			if(coinsTens == 2)
				resultCoins1.sprite = n2;

			if(coinsTens == 3)
				resultCoins1.sprite = n3;

			if(coinsTens == 4)
				resultCoins1.sprite = n4;

			if(coinsTens == 5)
				resultCoins1.sprite = n5;

			if(coinsTens == 6)
				resultCoins1.sprite = n6;

			if(coinsTens == 7)
				resultCoins1.sprite = n7;

			if(coinsTens == 8)
				resultCoins1.sprite = n8;

			if(coinsTens == 9)
				resultCoins1.sprite = n9;

			// Same rule as the score: no leading zero for coins below 10.
			if(coinsTens == 0)
				resultCoins1.sprite = null;


		}
		else
		{
			// Moves the panel off screen in world space; the next unfinished frame restores its
			// local start position.
			mainPanel.transform.position = new Vector3(-20,0,0);
		}

	}
}
