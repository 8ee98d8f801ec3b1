/*
 * Starts the volleyball match through the attached MenuController and watches the score each
 * frame. Once either player reaches Score.MaxScore, it ends the match a single time, hides the
 * in-game panels and passes both scene names to StaticParams.Photo.
 */
using Assets._Scripts.Game.Code;
using Assets._Scripts.Menu;
using Assets.Script.Game.Components;
using System.Collections;
using UnityEngine;

public class SceneValleyController : MonoBehaviour {

    public C_CloudEffect _clouds;
    public C_TextEffect _text;

    Assets._Scripts.Menu.MenuController menuController;

    void Start () {
        menuController = GetComponent<MenuController>();
        menuController.PlayButton_Click5();
    }

    bool gameoverReached;

	// Update is called once per frame
	void Update ()
    {
        // Pressing F adds one point to the first player.
        if (Input.GetKeyDown(KeyCode.F))
        {
            Assets._Scripts.Game.VolleyballController.Instance.Score.FirstPlayer += 1;
        }

        if (!gameoverReached)
        {
            if (Assets._Scripts.Game.VolleyballController.Instance.Score._firstPlayer >= Score.MaxScore
                || Assets._Scripts.Game.VolleyballController.Instance.Score._secondPlayer >= Score.MaxScore)
            {
                gameoverReached = true;
                Assets._Scripts.Game.VolleyballController.Instance.DoGameOVER();

                StartCoroutine(GameOverFinish ());
            }
        }
	}

    /// <summary>
    /// Наконец-то подошёл и конец партии
    /// </summary>
    IEnumerator GameOverFinish()
    {
        // GameObject.Find only returns active objects, so both panels must still be active when
        // reached, or this throws.
        GameObject.Find("PausePanel").SetActive(false);
        yield return new WaitForSeconds(1);
        GameObject.Find("PanelInGame").SetActive(false);
        Assets._Scripts.Game.VolleyballController.Instance.Interface.PausePanel.HidePanel();

        StartCoroutine(StaticParams.Photo("Scene11ValleyBall", "Scene12"));

    }
    
}
