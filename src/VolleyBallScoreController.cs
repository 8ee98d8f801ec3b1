/*
 * Shows each side's volleyball score as a row of five ball images. All balls start at 40% alpha,
 * and on every score change the first N balls of each row are made opaque. The handler is
 * subscribed in Start and removed in OnDisable.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets._Scripts.Game;
using Assets._Scripts.Game.Code;
using UnityEngine.UI;

public class VolleyBallScoreController : MonoBehaviour
{
    VolleyballController VolleyballController;

    public List<GameObject> list_HippoBalls = new List<GameObject>();
    public List<GameObject> list_DolphinBalls = new List<GameObject>();

    void Start()
    {
        // If the scene has no VolleyballController, the subscription on the next line throws.
        VolleyballController = FindObjectOfType<VolleyballController>();
        VolleyballController.Score.OnScoreChange += Score_OnScoreChange;

        // i runs from 1 to 5 to match the objects "BallHippo (1)" to "(5)"; GameObject.Find sees
        // only active objects and returns null when nothing matches.
        for (int i = 1; i < 6; i++)
        {
            list_HippoBalls.Add(GameObject.Find("BallHippo (" + i + ")"));
            list_DolphinBalls.Add(GameObject.Find("BallDolphin (" + i + ")"));
        }
        foreach (GameObject go in list_DolphinBalls)
        {
            Image currentImg;
            currentImg = go.GetComponent<Image>();
            currentImg.color = new Color(currentImg.color.r, currentImg.color.g, currentImg.color.b, 0.4f);
        }

        foreach (GameObject go in list_HippoBalls)
        {
            Image currentImg;
            currentImg = go.GetComponent<Image>();
            currentImg.color = new Color(currentImg.color.r, currentImg.color.g, currentImg.color.b, 0.4f);
        }
    }

    void OnDisable()
    {
        VolleyballController.Score.OnScoreChange -= Score_OnScoreChange;
    }

    private void Score_OnScoreChange(Score obj)
    {
        Debug.Log(VolleyballController.Score._firstPlayer.ToString() + "   " + VolleyballController.Score._secondPlayer);

        RebuildBalls();
    }

    /// <summary>
    /// Lights the first N balls of each row and dims the rest back to 40%: a score of 3 lights list
    /// entries 0 to 2.
    /// </summary>
    void RebuildBalls()
    {
        Image currentImg;

        for (int i = 1; i <= list_HippoBalls.Count; i++)
        {
            currentImg = list_HippoBalls[i-1].GetComponent<Image>();
            currentImg.color = new Color(currentImg.color.r, currentImg.color.g, currentImg.color.b, i <= VolleyballController.Score._firstPlayer ? 1f : 0.4f);
        }

        for (int i = 1; i <= list_DolphinBalls.Count; i++)
        {
            currentImg = list_DolphinBalls[i-1].GetComponent<Image>();
            currentImg.color = new Color(currentImg.color.r, currentImg.color.g, currentImg.color.b, i <= VolleyballController.Score._secondPlayer ? 1f : 0.4f);
        }
    }

    void Update()
    {

    }
}
