/*
 * Drives one member of the player's family team. Members register in a shared static list, and
 * Hoax, AddSkill and RemoveSkill work over that list. When the ball arrives, CatchBall plays the
 * catch animation. If the member was not readied by a tap (Select) or by the Freze skill, the ball
 * falls; otherwise the member is recorded as the last striker and Player.CatchBall decides whether
 * to pass to a teammate (Hoax) or send the ball over (BallToEnemy). Hoax counts passes in the
 * shared Count and throws to a different member. OnDestroy empties the list and HasBall so the
 * next scene starts fresh.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets._Scripts.All;
using CrossSetings = Assets._Scripts.All.CrossSetings;
using DG.Tweening;
using Assets._Scripts.Menu;
using Assets._Scripts.Game.Ui;
using UnityEngine;

namespace Assets._Scripts.Game
{
    public class PepasFamilyMember : Player
    {
        [SerializeField] private Animator _animator;
        [SerializeField] public SpriteRenderer _selectAnimator;

        /// <summary>
        /// Set by PlayCatchAnim so that CatchBall does not restart a catch animation already
        /// playing; CatchBall clears it on every catch.
        /// </summary>
        private bool _lockCatchAnim;
        /// <summary>
        /// Member names are played as Animator state names through ToString(), so each one must
        /// match a state in the controller.
        /// </summary>
        private enum AnimationState
        {
            Idle,
            Active,
            Catch,
            Fall,
        }
        /// <summary>
        /// Shared by all members: true when the rally's HoaxType is Infinity at the last pass or
        /// catch.
        /// </summary>
        public static bool HasBall;
        public Animator schelk_effect;
        /// <summary>
        /// Logic.Player matters because the RedyGo setter ignores writes for Computer-logic
        /// players.
        /// </summary>
        public PepasFamilyMember()
        {
            Logic = Logic.Player;
        }

        protected override void Awake()
        {
            base.Awake();
            _familyMembers.Add(this);
        }

        protected override void OnDestroy()
        {
            HasBall = false;
            // A new list is assigned rather than one member being removed, so any member's destroy
            // clears it for all; the next scene's Awake calls refill it.
            _familyMembers = new List<PepasFamilyMember>();
            base.OnDestroy();
        }

        public override void Hoax(Ball ball)
        {
            HasBall = HoaxType == HoaxType.Infinity;
            // The passer is left out, so a pass never goes back to the member who threw it.
            var notCurrent = _familyMembers.Where(p => p != this).ToList();
            var receiver = notCurrent.Some();
            IsHoax = false;

            // Count is static and shared, and BallToEnemy resets it. Under UnderFour, the third
            // call takes Count from 2 to 3 and the ball goes over instead of being passed.
            ++Count;
            if (CrossSetings.MenuSetings.UnderFour)
            {
                if (Count >= 3)
                {
                    print("dsaosdngonadgonas[odgn");
                    RedyGo = true;
                    BallToEnemy(ball);
                    return;
                }
            }
            // The receiver needs IsHoax true, or Player.CatchBall would take the falling branch
            // when it catches.
            receiver.IsHoax = true;
            ball.Flight(receiver);
        }

        /// <summary>
        /// Clears readiness and hides the highlight that Select turned on.
        /// </summary>
        public void f_EffectDeActivate()
        {
            RedyGo = false;
            _effect.gameObject.SetActive(false);
        }

        public override void ComputerLogica()
        {
            StartCoroutine(_ComputerLogica());
        }

        /// <summary>
        /// Plays the catch animation only once until the next CatchBall clears the lock.
        /// </summary>
        public override void PlayCatchAnim()
        {
            if (_lockCatchAnim)
            {
                return;
            }

            _animator.Play(AnimationState.Catch.ToString());
            _lockCatchAnim = true;
        }

        /// <summary>
        /// Deactivates every other active member, so at most one family member is Active.
        /// </summary>
        public override void BallSelect()
        {
            _animator.Play(AnimationState.Active.ToString());

            foreach (PepasFamilyMember familyMember in _familyMembers.Where(p =>
                p.State == PlayerState.Active && p != this))
            {
                familyMember.UnSelect();
            }

            State = PlayerState.Active;
        }

        /// <summary>
        /// A tap also hides the first-hit tutorial if BallToEnemy showed it.
        /// </summary>
        public override void Select()
        {
            if (VolleyballController.Instance._tutor.gameObject.activeSelf)
            {
                VolleyballController.Instance._tutor.f_DeActiveTutor();
            }

            _effect.gameObject.SetActive(true);
            RedyGo = true;
            BallSelect();
        }

        public override void UnSelect()
        {
            _effect.gameObject.SetActive(false);
            // The return to Idle waits one second through Feature.Invoke, while State changes at
            // once.
            Feature.Invoke(1f, () => { _animator.Play(AnimationState.Idle.ToString()); });
            State = PlayerState.NonActive;
        }

        public override void CatchBall(Ball ball, Ball.Efects[] efcts)
        {
            // Every family catch overwrites the opponents' Probability with the difficulty value:
            // 0.55 on easy, 0.85 on hard. InitBall sets it to 0.995 at each serve.
            if (MenuController.isEasy)
            {
                DolphinsFamilyMember.Probability = 0.55f;
            }
            else
            {
                DolphinsFamilyMember.Probability = 0.85f;
            }

            HasBall = HoaxType == HoaxType.Infinity;
            DolphinsFamilyMember.HasBall = false;
            if (!_lockCatchAnim)
            {
                _animator.Play(AnimationState.Catch.ToString());
            }

            _lockCatchAnim = false;

            // A member who was not readied misses, and the ball falls at its FallPos. If someone
            // struck last, that striker's first child Animator plays its animation, and a random
            // sound from 1 to 3 plays (the integer Random.Range excludes its maximum).
            if (!RedyGo)
            {
                BallFall(ball);
                if (VolleyballController._whoSubmit != null)
                {
                    VolleyballController._whoSubmit.transform.GetChild(0).GetComponent<Animator>()
                        .Play("прыжок");
                    SoundEffectsController.StopAnd_Play_By_Name_Once("delw" + Random.Range(1,4));
                    SoundEffectsController.Play_By_Name("missball");
                }
                return;
            }

            schelk_effect.Play("schelk_effect");
            SoundEffectsController.Play_By_Name("gip"+Random.Range(1,4));
            // On the first readied catch after a reset, the mode is drawn from the first two
            // HoaxType values (Range(0,2) gives 0 or 1), and IsHoax is forced true so the base
            // class keeps the ball in play.
            if (HoaxType == HoaxType.Nan)
            {
                HoaxType = (HoaxType)Random.Range(0, 2);
                IsHoax = true;
            }
            // Recorded as the striker that the miss branch animates and that InitBall clears at
            // each serve.
            VolleyballController._whoSubmit = this;
            base.CatchBall(ball, efcts);
        }

        /// <summary>
        /// Also restarts the player-1 UI button for each active effect before the base class
        /// empties the list.
        /// </summary>
        protected override void ResetSkills()
        {
            foreach (var skill in Efects)
            {
                UiSkillButton.ResetSkill(1, skill);
            }

            base.ResetSkills();
        }

        /// <summary>
        /// Gives the effect to every member. Freze also readies them all, so any member can return
        /// the ball without a tap.
        /// </summary>
        public static void AddSkill(Ball.Efects efect)
        {
            foreach (var member in _familyMembers)
            {
                member.AddSkills(efect);
            }

            if (efect == Ball.Efects.Freze)
            {
                foreach (var member in _familyMembers)
                {
                    member.RedyGo = true;
                }
            }
        }
        /// <summary>
        /// Mirrors AddSkill: removes the effect from everyone, and for Freze clears readiness
        /// again.
        /// </summary>
        public static void RemoveSkill(Ball.Efects efect)
        {
            foreach (var member in _familyMembers)
            {
                member.RemoveSkills(efect);
            }

            if (efect == Ball.Efects.Freze)
            {
                foreach (var member in _familyMembers)
                {
                    member.RedyGo = false;
                }
            }
        }
        
        public override void BallFall(Ball ball)
        {
            _animator.Play(AnimationState.Fall.ToString());
            base.BallFall(ball);
        }

        private IEnumerator _ComputerLogica()
        {
            yield break;
        }

        private static List<PepasFamilyMember> _familyMembers = new List<PepasFamilyMember>();
    }
}
