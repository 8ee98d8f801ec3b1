/*
 * Keeps the score label in step with the controller's Score: it draws once at Start and again on
 * every OnScoreChange, formatting with Parameters.Single in single-player and Multiple otherwise, and
 * shows the dolphin skill panel only in two-player mode.
 */
using Assets._Scripts.All;
using CrossSetings = Assets._Scripts.All.CrossSetings;
using Assets._Scripts.Game.Code;
using UnityEngine;
using UnityEngine.UI;

namespace Assets._Scripts.Game.Ui
{
    class Ui : MonoBehaviour
    {
        public GameObject DolphinSkisl;
        private void Start()
        {
            // Relies on VolleyballController.Instance already being set when Start runs.
            ScoreUpdate(VolleyballController.Instance.Score);
            VolleyballController.Instance.Score.OnScoreChange += ScoreUpdate;
            DolphinSkisl.SetActive(!CrossSetings.MenuSetings.IsSingle);
        }

        private void ScoreUpdate(Score score)
        {
            VolleyballController.Instance.Interface.UiScoreText.text =
                score.ToString(CrossSetings.MenuSetings.IsSingle ? Score.Parameters.Single : Score.Parameters.Multiple);
        }
    }
}
