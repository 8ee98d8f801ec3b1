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
	private int m1;
	private int m2;
	private int nm1;
	private int nm2;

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
			if (Physics.Raycast(m_ray, out hit, 500f))
			{
				if (hit.collider.name == "yes") 
				{
					SceneManager.LoadScene(2);
				}

				if (hit.collider.name == "no") 
				{
					Invoke("f_endGame", 0f);
				}
			}
		}	

		nm2 = c_MainScr.instance.resultGame /10;
		nm1 = c_MainScr.instance.resultGame-nm2*10;

		if (nm1 == 0) result.sprite = n0;
		if (nm1 == 1) result.sprite = n1;
		if (nm1 == 2) result.sprite = n2;
		if (nm1 == 3) result.sprite = n3;
		if (nm1 == 4) result.sprite = n4;
		if (nm1 == 5) result.sprite = n5;
		if (nm1 == 6) result.sprite = n6;
		if (nm1 == 7) result.sprite = n7;
		if (nm1 == 8) result.sprite = n8;
		if (nm1 == 9) result.sprite = n9;

		if (nm2 == 0) result_1.sprite = null;
		if (nm2 == 1) result_1.sprite = n1;
		if (nm2 == 2) result_1.sprite = n2;
		if (nm2 == 3) result_1.sprite = n3;
		if (nm2 == 4) result_1.sprite = n4;
		if (nm2 == 5) result_1.sprite = n5;
		if (nm2 == 6) result_1.sprite = n6;
		if (nm2 == 7) result_1.sprite = n7;
		if (nm2 == 8) result_1.sprite = n8;
		if (nm2 == 9) result_1.sprite = n9;

		m2 = c_MainScr.instance.resultCoins /10;
		m1 = c_MainScr.instance.resultCoins-m2*10;

		if (m1 == 0) resultCoins.sprite = n0;
		if (m1 == 1) resultCoins.sprite = n1;
		if (m1 == 2) resultCoins.sprite = n2;
		if (m1 == 3) resultCoins.sprite = n3;
		if (m1 == 4) resultCoins.sprite = n4;
		if (m1 == 5) resultCoins.sprite = n5;
		if (m1 == 6) resultCoins.sprite = n6;
		if (m1 == 7) resultCoins.sprite = n7;
		if (m1 == 8) resultCoins.sprite = n8;
		if (m1 == 9) resultCoins.sprite = n9;

		if (m2 == 0) resultCoins1.sprite = null;
		if (m2 == 1) resultCoins1.sprite = n1;
		if (m2 == 2) resultCoins1.sprite = n2;
		if (m2 == 3) resultCoins1.sprite = n3;
		if (m2 == 4) resultCoins1.sprite = n4;
		if (m2 == 5) resultCoins1.sprite = n5;
		if (m2 == 6) resultCoins1.sprite = n6;
		if (m2 == 7) resultCoins1.sprite = n7;
		if (m2 == 8) resultCoins1.sprite = n8;
		if (m2 == 9) resultCoins1.sprite = n9;
	}

	public void f_endGame() 
	{
		c_MainScr.endGame = true;
		SceneManager.LoadScene(1);
	}

	public void f_finGame() {
	}
}
