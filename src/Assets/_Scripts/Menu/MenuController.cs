/*
 * Drives the main menu and the start of play. The play buttons set isEasy and switch the state to
 * Game, and the hard button also slides the camera down before starting the cloud effect. When the
 * clouds finish, the text effect starts; when the text finishes, the first ball is served through
 * VolleyballController.InitBall with a null sender, so no point is awarded. While the exit panel
 * is open, every button's collider is disabled.
 */
using Assets._Scripts.All;
using Assets.Script.Game.Components;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using OBTAVEL.SceneManagement;
using Assets._Scripts.Game;
using Assets._Scripts.All.Abstract;

namespace Assets._Scripts.Menu
{
    class MenuController : GameController
    {
        public Interface Interface;
        public static bool IsGame;
        public C_CloudEffect _clouds;
        public C_TextEffect _text;
        public static MenuController Instance;
        public string URL = "http://www.game-studio.example/";

        protected override void GameStart()
        {
            Instance = this;
            _clouds.OnComplete += () => { _text.f_Start(3); };
            // Needs VolleyballController.Instance to be set by the time the text effect completes.
            _text.OnComplete += () => { VolleyballController.Instance.InitBall(null, null); };
        }

        protected override void ButtonInitor()
        {
        }

        protected override void SelectebleInit()
        {
        }

        protected override void GameInitor()
        {
            Interface.ExitPanel.OnOpen += () => { EnabledButtons(false); };
            Interface.ExitPanel.OnHide += () => { EnabledButtons(true); };
        }

        protected override void PlaginInitor()
        {
        }

        public static bool isEasy;

        /// <summary>
        /// The easy button neither moves the camera nor starts the clouds.
        /// </summary>
        public void PlayButton_Click2()
        {
            C_SoundController.f_PlaySound("menu2");
            isEasy = true;
            _state = GameState.Game;
            IsGame = true;
            for (int i = 0; i < 3; i++)
            {
                DolphinsFamilyMember.Probability = 1;
            }
        }
            public void PlayButton_Click5()
        {
            C_SoundController.f_PlaySound("menu2");
            isEasy = false;
            _state = GameState.Game;
            IsGame = true;
            for (int i = 0; i < 3; i++)
            {
                DolphinsFamilyMember.Probability = 1;
            }
            // A half-second linear camera move; the clouds start only if
            // VolleyballController.isFirstStart is set.
            Camera.main.transform.DOMove(new Vector3(0,-0.4f, Camera.main.transform.position.z), 0.5f).SetEase(Ease.Linear).OnComplete(() =>
           {
               if (VolleyballController.isFirstStart)
               {
                   _clouds.f_Start();
               }
           });
        }

        public void RateButton_Click()
        {
          
        }

        public void SiteButton_Click()
        {
                Application.OpenURL("market://search?q=pub:Sample+Games+Studio");
        }

        public void ExitButton_Click()
        {
            Interface.ExitPanel.ShowPanel();
        }

        public void f_Site()
        {
            Application.OpenURL(URL);
        }        
        public void f_Rate()
        {
            Application.OpenURL("market://details?id=com.examplestudio.volleyball");
        }

        public void BuyButton_Click()
        {
        }

        public void f_Exit()
        {
        }

        private void EnabledButtons(bool enable)
        {
            foreach (var button in Interface.Buttons)
            {
                // Each menu button needs a BoxCollider2D, since input is switched through that
                // component.
                button.GetComponent<BoxCollider2D>().enabled = enable;
            }
        }
    }
}
