using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets._Scripts.All;
using Assets._Scripts.All.CrossSetings;
using Assets._Scripts.Game.Ui;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Assets._Scripts.Game
{
    public class DolphinsFamilyMember : Player
    {
        public static float Probability = 0.95f;

        private static List<DolphinsFamilyMember> _familyMembers = new List<DolphinsFamilyMember>();

        private enum AnimationState
        {
            Idle,
            Active,
            Catch,
            Fall
        }

        [SerializeField] private Animator _animator;
        public static bool HasBall;
        private bool _lockCatchAnim;
        public Animator schelk_effect;
        protected override void Awake()
        {
            Logic = MenuSetings.IsSingle ? Logic.Computer : Logic.Human;
            base.Awake();
            if (Logic == Logic.Computer)
            {
                ComputerLogica();
            }

            _familyMembers.Add(this);
        }

        protected override void OnDestroy()
        {
            HasBall = false;
            _familyMembers = new List<DolphinsFamilyMember>();
           base.OnDestroy();
        }

        public override void Hoax(Ball ball)
        {
            HasBall = Player.HoaxType == HoaxType.Infinity;
            var newBallPlayer = Feature.Some(_familyMembers.Where(p => p != this).ToList());
            Debug.Log("Hoax "+newBallPlayer.name);
            IsHoax = false;
            Count++;
            newBallPlayer.IsHoax = Random.Range(0f, 1f) < Probability;
            if (newBallPlayer.IsHoax)
            {
                newBallPlayer.State = PlayerState.Active;
            }

            if (MenuSetings.UnderFour && Count >= 3)
            {
                newBallPlayer.RedyGo = true;
                BallToEnemy(ball);
            }
            else
            {
                ball.Flight(newBallPlayer);
                Probability = 0.995f;
            }
        }

        public override void ComputerLogica()
        {
            if (Logic == Logic.Computer)
            {
                StartCoroutine(_ComputerLogica());
            }
        }

        public override void PlayCatchAnim()
        {
            if (_lockCatchAnim) return;
            _animator.Play(AnimationState.Catch.ToString());
            _lockCatchAnim = true;
        }

        public override void BallSelect()
        {
            _animator.Play(AnimationState.Active.ToString());
            State = PlayerState.Active;
            if (Logic != Logic.Human)
            {
                return;
            }

            var sel = _familyMembers.Where(p => p.State == PlayerState.Active && p != this);
            foreach (var player in sel)
            {
                player.UnSelect();
            }
        }

        public override void Select()
        {
            if ((Logic == Logic.Human) && HasBall)
            {
                RedyGo = true;
            }

            BallSelect();
        }

        public override void UnSelect()
        {
            _animator.Play(AnimationState.Idle.ToString());
            State = PlayerState.NonActive;
        }
        public override void CatchBall(Ball ball, Ball.Efects[] efcts)
        {
            Debug.Log("override void CatchBall");
            _effect.Play("волны");
            HasBall = Player.HoaxType == HoaxType.Infinity;
            PepasFamilyMember.HasBall = false;
            if (!_lockCatchAnim) _animator.Play(AnimationState.Catch.ToString());
            _lockCatchAnim = false;
            IsHoax = Random.Range(0f, 1f) < Probability;
                Debug.Log("IsHoax =="+IsHoax);
            if (IsHoax)
            {
                State = PlayerState.Active;
                schelk_effect.Play("schelk_effect");
                SoundEffectsController.StopAnd_Play_By_Name_Once("del" + Random.Range(1, 4));
            }
            else
            {
                if (VolleyballController._whoSubmit != null)
                    (VolleyballController._whoSubmit.transform.GetComponentInChildren<Animator>()).Play("joy");
            }


            base.CatchBall(ball,efcts);
            VolleyballController._whoSubmit = this;
        }

        public override void BallFall(Ball ball)
        {
            _animator.Play(AnimationState.Fall.ToString());
            base.BallFall(ball);
        }

        protected override void ResetSkills()
        {
            if (Logic == Logic.Human)
            {
                foreach (var skill in Efects)
                {
                    UiSkillButton.ResetSkill(2, skill);
                }
            }

            base.ResetSkills();
        }

        public static void AddSkill(Ball.Efects efect)
        {
            foreach (var player in _familyMembers)
            {
                player.AddSkills(efect);
            }

            if (efect == Ball.Efects.Power)
            {
                foreach (var member in _familyMembers)
                {
                    member.RedyGo = true;
                }
            }
        }

        public static void RemoveSkill(Ball.Efects efect)
        {
            foreach (var player in _familyMembers)
            {
                player.RemoveSkills(efect);
            }

            if (efect == Ball.Efects.Power)
            {
                foreach (var member in _familyMembers)
                {
                    member.RedyGo = false;
                }
            }
        }

        private IEnumerator _ComputerLogica()
        {
            var tPowerTime = Random.Range(5f, 10f) + Time.time;
            var tHideTime = Random.Range(10f, 20f) + Time.time;

            while (true)
            {
                if (tPowerTime <= Time.time)
                {
                    AddSkill(Ball.Efects.Power);
                    tPowerTime = Random.Range(5f, 10f) + Time.time;
                }

                if (tHideTime <= Time.time)
                {
                    AddSkill(Ball.Efects.Hide);
                    tHideTime = Random.Range(10f, 20f) + Time.time;
                }

                yield return null;
            }
        }
    }
}
