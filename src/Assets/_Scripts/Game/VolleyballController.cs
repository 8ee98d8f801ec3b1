/*
 * Runs a match scene. GameInitor sets the singleton and a fresh Score, subscribes InitBall to
 * Player.OnBallFall, and wires the pause panel to pause and resume the menu's text effect and the
 * ball. Each fall calls InitBall, which gives the point to the side opposite the player under whom
 * the ball fell and checks for a win. If there is no win, it serves the ball to a dolphin through
 * a zero-delay Feature.Invoke. Win and DoGameOVER hide the ball and play the celebration
 * particles, and Win also opens the win panel.
 */
using System.Collections.Generic;
using System.Linq;
using Assets._Scripts.All.Abstract;
using Assets._Scripts.All;
using CrossSetings = Assets._Scripts.All.CrossSetings;
using Assets._Scripts.Game.Code;
using Assets._Scripts.Game.MiniGames.RemoteValleyBall;
using Assets._Scripts.Menu;
using DG.Tweening;
using OBTAVEL;
using OBTAVEL.Audio;
using OBTAVEL.SceneManagement;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets._Scripts.Game
{
    class VolleyballController : GameController
    {
        public static VolleyballController Instance;

        public Score Score;

        private SelectSelecteble<Player> _selecteble;
        private Interface _interface;

        /// <summary>
        /// Fetched once from _Interface and cached in _interface.
        /// </summary>
        public Interface Interface
        {
            get
            {
                if (!_interface)
                {
                    _interface = _Interface.GetComponent<Interface>();
                }
                return _interface;
            }
        }

        private float _upper;
        /// <summary>
        /// Last family member to strike; cleared at every serve and read on a miss to animate that
        /// striker.
        /// </summary>
        public static Player _whoSubmit;
        /// <summary>
        /// Set in GameInitor and cleared after the first serve, which starts from a higher point.
        /// </summary>
        public static bool isFirstStart = false;
        public C_Krab _krab;
        public void Awake()
        {
            base.Awake();
            AudioControllerBase.Play(new string[] { "sealoop" }).Loop(true).Start();
        }

        public GameObject _effects;
        public C_Tuturial _tutor;
        protected override void GameInitor()
        {
            if (PlayerPrefs.HasKey("firstHit"))
            {
                isFirsHit = false;
            }
            isFirstStart = true;
            Instance = this;
            Score = new Score();

            // The event is static, so OnDestroy must unsubscribe, or a destroyed controller would
            // still be called.
            Player.OnBallFall += InitBall;

            Interface.PausePanel.OnOpen += () =>
            {
                MenuController.Instance._text.isPause = true;
                MenuController.Instance._text.transform.DOPause();
            };

            Interface.PausePanel.OnHide += () =>
            {
                GameEnable(true);
                MenuController.Instance._text.isPause = false;
                MenuController.Instance._text.transform.DOPlay();
            };

            // The negated world y of the screen's bottom-left corner: a bottom edge at -5 gives 5.
            _upper = -Interface.MainCamera.ScreenToWorldPoint(Vector3.zero).y;
        }

        private void Win()
        {
            // Particles play only when the first player leads.
            if (Score.FirstPlayer > Score.SecondPlayer)
            {
                for (int i = 0; i < _effects.transform.childCount; i++)
                {
                    _effects.transform.GetChild(i).GetComponent<ParticleSystem>().Play();
                }
            }

            Interface.Ball.gameObject.SetActive(false);
            Interface.Ball._shadow.enabled = false;
            Interface.WinPanel.ShowPanel();
            SoundEffectsController.Play_By_Name("count");
        }

        public void DoGameOVER()
        {
            for (int i = 0; i < _effects.transform.childCount; i++)
            {
                _effects.transform.GetChild(i).GetComponent<ParticleSystem>().Play();
            }

            Interface.Ball.gameObject.SetActive(false);
            Interface.Ball._shadow.enabled = false;
            SoundEffectsController.Play_By_Name("count");
        }

        private void OnDestroy()
        {
            Instance = null;
            Score = new Score();

            Player.OnBallFall -= InitBall;
        }

        private void Update()
        {
            // Selection is polled every frame.
            _selecteble.Select();
            if (Input.GetKey(KeyCode.Escape))
            {
                if (_state == GameState.Game)
                {
                    SceneLoader.SwitchToScene(Scenes.MainMenu);
                }
            }
        }

        protected override void GameStart()
        {
            // Only single-player activates all the dolphins at start.
            if (!CrossSetings.MenuSetings.IsSingle) return;
            foreach (var player in Interface.Dolphins)
            {
                player.State = PlayerState.Active;
            }
        }

        protected override void ButtonInitor()
        {
        }

        protected override void SelectebleInit()
        {
            _selecteble = new SelectSelecteble<Player>();
        }

        protected override void PlaginInitor()
        {
        }

        public void GameEnable(bool enable)
        {
            if (enable)
            {
                Interface.Ball.Restore();
            }
            else
            {
                Interface.Ball.Pause();
            }
        }

        public bool isFirsHit;

        public void InitBall(object sender, System.EventArgs eventArgs)
        {
            // Each serve raises the opponents' Probability to 0.995 until the family's next catch
            // sets the difficulty value.
            DolphinsFamilyMember.Probability = 0.995f;
            _whoSubmit = null;
            // A fall under a family member scores for the second player, and a fall under a
            // dolphin scores for the first. A null sender, as in the menu's first serve, scores
            // nothing.
            if (sender is PepasFamilyMember)
            {
                Score.SecondPlayer++;
                _krab.f_KrabGol();
            }
            else if (sender is DolphinsFamilyMember)
            {
                Score.FirstPlayer++;
                _krab.f_KrabGol();
            }

            if (Score.IsWin())
            {
                Win();
                return;
            }

            // The first serve of the scene starts at localPosition (0,7,1); later serves start at
            // Position (0,0,1).
            if (!isFirstStart)
            {
                Interface.Ball.Position = new Vector3(0, 0, 1);
            }
            else
            {
                Interface.Ball.transform.localPosition = new Vector3(0, 7, 1);
                isFirstStart = false;
            }

            Interface.Ball.transform.localScale = Vector3.one;

            // Only non-family players are candidates, so every serve goes to the dolphin side.
            Feature.Invoke(0f, () =>
           {
               var players = Interface.Dolphins.Cast<Player>().ToList();
               players.AddRange(Interface.PepasFamily.Cast<Player>().ToList());

               var target = players.Where(p => !(p is PepasFamilyMember)).Some();

               Interface.Ball.Flight(target);
           });
        }
    }
}
