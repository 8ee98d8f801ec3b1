/*
 * Skill toggle buttons. Each button refills over _time seconds and then becomes clickable. A click
 * turns its effect on or off for every member of one team (Player 1 means the family, anything
 * else the dolphins), and while the effect is on, a particle circles the button border. All
 * buttons register in a static list, so ResetSkill, called when a team strikes, can find the
 * button for a player and effect and restart its cooldown.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets._Scripts.Game.Ui;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Assets._Scripts.All;

namespace Assets._Scripts.Game.Ui
{
    public class UiSkillButton : MonoBehaviour
    {
        private static readonly List<UiSkillButton> Buttons = new List<UiSkillButton>();
        public Image SkillImage;
        public Button SkillButton;
        public ParticleSystem ParticleSystem;

        public Ball.Efects Efect;
        public int Player;

        [SerializeField] private float _time;
        private bool _isSelecteble;
        private bool _isActive;

        private Sequence _sequence;

        private void Awake()
        {
            Buttons.Add(this);
        }

        public void OnDestroy()
        {
            // Any single button's destroy clears the whole list, so buttons from the next scene
            // register into an empty list.
            Buttons.Clear();
        }

        private void Start()
        {
            Reset();
        }

        /// <summary>
        /// Locks the button, empties the fill, starts a new refill and stops the border animation.
        /// </summary>
        private void Reset()
        {
            SkillButton.interactable = false;
            SkillImage.fillAmount = 0;
            StartCoroutine(_Timer());
            _sequence.Kill();
            ParticleSystem.Stop();
        }

        public static void ResetSkill(int player, Ball.Efects efect)
        {
            // Expects at most one button per player and effect; SingleOrDefault throws if two
            // match.
            var button = Buttons.SingleOrDefault(b => b.Player == player && efect == b.Efect);
            button.Reset();
            // Marked off, so the next click adds the effect again.
            button._isActive = false;
        }

        public void Enable()
        {
            // _isSelecteble becomes true after the first refill and stays true; later cooldowns
            // block clicks through SkillButton.interactable instead.
            if (!_isSelecteble)
                return;
            if (_isActive)
            {
                _isActive = !_isActive;
                _sequence.Kill();
                ParticleSystem.Stop();
                if (Player == 1)
                {
                    PepasFamilyMember.RemoveSkill(Efect);
                }
                else
                {
                    DolphinsFamilyMember.RemoveSkill(Efect);
                }
            }
            else
            {
                _isActive = !_isActive;
                ParticleSystem.Play();
                if (Player == 1)
                {
                    PepasFamilyMember.AddSkill(Efect);
                }
                else
                {
                    DolphinsFamilyMember.AddSkill(Efect);
                }

                // The border loop is four one-second moves through the corners (-79,-69),
                // (-79,69), (79,69), (79,-69) and back, about four seconds per lap, restarting
                // until killed.
                ParticleSystem.transform.localPosition = new Vector3(-79, -69);
                _sequence = DOTween.Sequence();
                _sequence.Append(ParticleSystem.transform.DOLocalMove(new Vector3(-79, 69), 1));
                _sequence.Append(ParticleSystem.transform.DOLocalMove(new Vector3(79, 69), 1));
                _sequence.Append(ParticleSystem.transform.DOLocalMove(new Vector3(79, -69), 1));
                _sequence.Append(ParticleSystem.transform.DOLocalMove(new Vector3(-79, -69), 1));
                _sequence.SetLoops(-1, LoopType.Restart);
            }
        }

        private IEnumerator _Timer()
        {
            var startTime = Time.time;
            var time = startTime + _time;
            while (Time.time < time)
            {
                // Fill is the elapsed fraction of _time: with _time 5, after 2 seconds it is 0.2 ×
                // 2 = 0.4.
                SkillImage.fillAmount = 1 / _time * (Time.time - startTime);
                yield return null;
            }

            // Forced to full, because the last frame inside the loop stops just short of 1.
            SkillImage.fillAmount = 1;
            SkillButton.interactable = _isSelecteble = true;
        }
    }
}
