using Assets._Scripts.All.Abstract;
using Assets._Scripts.All.CrossSetings;
using Assets._Scripts.Game.Code;
using Assets._Scripts.Menu;
using OBTAVEL;
using UnityEngine;
using UnityEngine.UI;

namespace Assets._Scripts.Game.Panels
{
    public class PausePanel : Panel
    {
        public Text ScoreText;
        public Image PlayRestartButton;
        public Sprite[] ButtonSprites;

        public override void ShowPanel()
        {
            ScoreText.text = VolleyballController.Instance.Score.ToString(MenuSetings.IsSingle ? Score.Parameters.Single : Score.Parameters.Multiple);
            PlayRestartButton.sprite = VolleyballController.Instance.Score.IsWin()
                ? ButtonSprites[0]
                : ButtonSprites[1];
            VolleyballController.Instance.GameEnable(false);
            base.ShowPanel();
        }

        public void ShowPanel(Collider2D sender)
        {
            sender.enabled = false;
            System.Action enableAction = () => {
                sender.enabled = true;
            };
            System.Action removeAction = enableAction;
            removeAction += () => {
                OnHide -= enableAction;
            };
            OnHide += removeAction;
            ScoreText.text = VolleyballController.Instance.Score.ToString(MenuSetings.IsSingle ? Score.Parameters.Single : Score.Parameters.Multiple);
            PlayRestartButton.sprite = VolleyballController.Instance.Score.IsWin()
                ? ButtonSprites[0]
                : ButtonSprites[1];
            VolleyballController.Instance.GameEnable(false);
            base.ShowPanel();
        }

        public void OnMenu_ButtonClick()
        {
            GameController._state = GameState.Menu;
            MenuController.IsGame = false;
            SceneLoader.SwitchToScene(OBTAVEL.Scenes.MainMenu, default(OBTAVEL.SceneManagement.TransitionMethod));
        }

        public void OnPlayRestart_ButtonClick()
        {
            if (VolleyballController.Instance.Score.IsWin())
            {
                VolleyballController.isFirstStart = true;
                HidePanel();
                GameController._state = GameState.Game;
                VolleyballController.Instance.Score.FirstPlayer = 0;
                VolleyballController.Instance.Score.SecondPlayer = 0;
                
                MenuController.Instance._clouds.f_ReturnToStartPos();
                MenuController.Instance._clouds.f_Start();
                
                for (int i=0 ;i < VolleyballController.Instance._effects.transform.childCount;i++)
                {
                    VolleyballController.Instance._effects.transform.GetChild(i)
                        .GetComponent<ParticleSystem>().Stop();
                }

                VolleyballController.Instance.Interface.Ball.gameObject.SetActive(true);
                VolleyballController.Instance.Interface.Ball._shadow.enabled = true;
            }
            else
            {
                HidePanel();
            }
        }
    }
}
