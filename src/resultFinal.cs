/*
 * Shows the final score and coins as two-digit sprite numbers and handles the yes/no choice. In
 * each Update, a left click casts a ray of up to 500 units against 3D colliders. Hitting "yes"
 * loads scene index 2, and hitting "no" runs f_endGame, which sets c_MainScr.endGame and loads
 * scene index 1. Every frame after that, resultGame and resultCoins from c_MainScr.instance are
 * split into tens and units and mapped to the n0–n9 sprites.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class resultFinal : MonoBehaviour {

	public SpriteRenderer result;
	public SpriteRenderer result_1;
	public SpriteRenderer resultCoins; 
	public SpriteRenderer resultCoins1; 
	public GameObject mainPanel;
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

	private Ray ray;
	private RaycastHit hit;
	private Ray m_ray;

	public c_timer timer_scr;
	private int coinsUnits;
	private int coinsTens;
	private int scoreUnits;
	private int scoreTens;

	public c_paenl panel_scr;

	public c_game game_scr;
	public c_Second sec_scr;

	void Start () {
		
	}

	void Update () 
	{
		if (Input.GetMouseButtonDown(0))
		{
			m_ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// Physics.Raycast only hits 3D colliders, so the "yes" and "no" objects need Collider
			// components, not 2D ones.
			if (Physics.Raycast(m_ray, out hit, 500f))
			{
				if (hit.collider.name == "yes") 
				{
					SceneManager.LoadScene(2);
				}

				if (hit.collider.name == "no") 
				{
					// Invoke finds the method by its name string, so renaming f_endGame breaks
					// this call without a compile error.
					Invoke("f_endGame", 0f);
				}
			}
		}	

		// Integer division gives the digits: 47 gives tens 4 and units 7. From 100 up, tens is 10
		// or more and matches no branch, so result_1 keeps its last sprite. A negative value such
		// as -3 gives units -3 and matches no branch either.
		scoreTens = c_MainScr.instance.resultGame /10;
		scoreUnits = c_MainScr.instance.resultGame-scoreTens*10;

		if (scoreUnits == 0) result.sprite = n0;
		if (scoreUnits == 1) result.sprite = n1;
		if (scoreUnits == 2) result.sprite = n2;
		if (scoreUnits == 3) result.sprite = n3;
		if (scoreUnits == 4) result.sprite = n4;
		if (scoreUnits == 5) result.sprite = n5;
		if (scoreUnits == 6) result.sprite = n6;
		if (scoreUnits == 7) result.sprite = n7;
		if (scoreUnits == 8) result.sprite = n8;
		if (scoreUnits == 9) result.sprite = n9;

		// A null sprite draws nothing, so 7 shows as a single digit instead of "07".
		if (scoreTens == 0) result_1.sprite = null;
		if (scoreTens == 1) result_1.sprite = n1;
		if (scoreTens == 2) result_1.sprite = n2;
		if (scoreTens == 3) result_1.sprite = n3;
		if (scoreTens == 4) result_1.sprite = n4;
		if (scoreTens == 5) result_1.sprite = n5;
		if (scoreTens == 6) result_1.sprite = n6;
		if (scoreTens == 7) result_1.sprite = n7;
		if (scoreTens == 8) result_1.sprite = n8;
		if (scoreTens == 9) result_1.sprite = n9;

		coinsTens = c_MainScr.instance.resultCoins /10;
		coinsUnits = c_MainScr.instance.resultCoins-coinsTens*10;

		if (coinsUnits == 0) resultCoins.sprite = n0;
		if (coinsUnits == 1) resultCoins.sprite = n1;
		if (coinsUnits == 2) resultCoins.sprite = n2;
		if (coinsUnits == 3) resultCoins.sprite = n3;
		if (coinsUnits == 4) resultCoins.sprite = n4;
		if (coinsUnits == 5) resultCoins.sprite = n5;
		if (coinsUnits == 6) resultCoins.sprite = n6;
		if (coinsUnits == 7) resultCoins.sprite = n7;
		if (coinsUnits == 8) resultCoins.sprite = n8;
		if (coinsUnits == 9) resultCoins.sprite = n9;

		if (coinsTens == 0) resultCoins1.sprite = null;
		if (coinsTens == 1) resultCoins1.sprite = n1;
		if (coinsTens == 2) resultCoins1.sprite = n2;
		if (coinsTens == 3) resultCoins1.sprite = n3;
		if (coinsTens == 4) resultCoins1.sprite = n4;
		if (coinsTens == 5) resultCoins1.sprite = n5;
		if (coinsTens == 6) resultCoins1.sprite = n6;
		if (coinsTens == 7) resultCoins1.sprite = n7;
		if (coinsTens == 8) resultCoins1.sprite = n8;
		if (coinsTens == 9) resultCoins1.sprite = n9;
	}

	public void f_endGame() 
	{
		// The static flag is set before LoadScene and keeps its value in the newly loaded scene.
		c_MainScr.endGame = true;
		SceneManager.LoadScene(1);
	}

	public void f_finGame() {
	}
}
