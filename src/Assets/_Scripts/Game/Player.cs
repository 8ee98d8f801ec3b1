/*
 * Base class for both teams' members, holding the shared static state: the registry of all
 * players, the pass Count, the rally's HoaxType and the last targets. CatchBall decides whether a
 * caught ball is passed within the team (the subclass's Hoax), sent over (BallToEnemy) or dropped
 * (BallFall). BallFall raises OnBallFall only after the fall finishes, so the controller can score
 * and serve again. Skills held in Efects travel with the ball into Flight and are cleared on the
 * striking team after each shot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets._Scripts.All;
using CrossSetings = Assets._Scripts.All.CrossSetings;
using Assets._Scripts.All.Abstract.Interfaces;
using DG.Tweening;
using UnityEngine;

namespace Assets._Scripts.Game
{
    public abstract class Player : MonoBehaviour, ISelectable
    {
        public Logic Logic;
        public PlayerState State;

        public bool IsHoax;
        public Transform TargetPos;
        public Transform FallPos;
        public Animator _effect;

        /// <summary>
        /// Writes are ignored for Computer-logic players; BallToEnemy writes _redyGo directly to
        /// clear everyone.
        /// </summary>
        public bool RedyGo
        {
            get { return _redyGo; }

            set
            {
                if (Logic == Logic.Computer)
                {
                    return;
                }

                _redyGo = value;
            }
        }

        public bool _redyGo;
        /// <summary>
        /// Shared by every player; Nan means no mode has been chosen since the last strike or fall.
        /// </summary>
        protected static HoaxType HoaxType = HoaxType.Nan;
        protected static int Count;
        protected List<Ball.Efects> Efects = new List<Ball.Efects>();
        /// <summary>
        /// Registry of every player in the scene, filled in Awake and replaced by a new list on any
        /// destroy.
        /// </summary>
        protected static List<Player> Players = new List<Player>();

        /// <summary>
        /// The sender is the player under whom the ball fell; VolleyballController.InitBall checks
        /// its type to award the point.
        /// </summary>
        public static event EventHandler OnBallFall;


        protected virtual void Awake()
        {
            Players.Add(this);
        }

        protected virtual void OnDestroy()
        {
            Count = 0;
            Players = new List<Player>();
        }

        public abstract void Hoax(Ball ball);
        public virtual void ComputerLogica()
        {
        }

        public virtual void CatchBall(Ball ball, params Ball.Efects[] efcts)
        {
            Debug.Log("CatchBall"+IsHoax+"  "+CrossSetings.MenuSetings.UnderFour);
            // A catch during a pass sequence either goes over or is passed on; otherwise the ball
            // falls.
            if (IsHoax)
            {
                ball.Animator.Play("rebound");
                // In UnderFour mode a readied catcher always strikes over at once.
                if (CrossSetings.MenuSetings.UnderFour&&_redyGo)
                {
                    IsHoax = false;
                    BallToEnemy(ball);
                    HoaxType = HoaxType.Nan;
                    return;
                }
                // Infinity mode keeps passing until a readied member catches.
                if (HoaxType == HoaxType.Infinity)
                {
                    if (_redyGo)
                    {
                        IsHoax = false;
                        BallToEnemy(ball);
                        HoaxType = HoaxType.Nan;
                    }
                    else
                    {
                        Hoax(ball);
                    }
                }
                else
                {
                    // Other modes: Range(0,4) returns 0 to 3, so there is a one-in-four chance of
                    // striking over and a three-in-four chance of passing.
                    if (UnityEngine.Random.Range(0, 4) == 0)
                    {
                        IsHoax = false;
                        BallToEnemy(ball);
                        HoaxType = HoaxType.Nan;
                    }
                    else
                    {
                        Hoax(ball);
                    }
                }
            }
            else
            {
                // The ball falls and OnBallFall follows, giving the point to the other side.
                BallFall(ball);
                HoaxType = HoaxType.Nan;
            }
        }

        protected void BallToEnemy(Ball ball)
        {
            // The striker is deselected, and the pass count and mode are reset for the next rally.
            UnSelect();

            Count = 0;
            HoaxType = HoaxType.Nan;

            Player target;
            IEnumerable<Player> strikerTeam;
            // The cast assumes every non-dolphin player in the registry is a PepasFamilyMember; a
            // shot from a dolphin always carries Tracker.
            if (this is DolphinsFamilyMember)
            {
                var noDolphins = Players.Where(p => !(p is DolphinsFamilyMember)).ToList();
                var noDolphinsList = new List<PepasFamilyMember>();
                foreach (var p in noDolphins)
                {
                    noDolphinsList.Add((PepasFamilyMember) p);
                }
                target = C_ElimnateRandom<PepasFamilyMember>.f_EliminatingRandom(_lastTargetPepas, noDolphinsList);
                _lastTargetPepas = (PepasFamilyMember) target;
                strikerTeam = Players.Where(p => p is DolphinsFamilyMember);
                Efects.Add(Ball.Efects.Tracker);
            }
            else
            {
                // In two-player mode the family's shots also carry Tracker.
                if (!CrossSetings.MenuSetings.IsSingle)
                {
                    Efects.Add(Ball.Efects.Tracker);
                }
                var dolphins = Players.Where(p => !(p is PepasFamilyMember)).ToList();
                var dolphinsList = new List<DolphinsFamilyMember>();
                foreach (var p in dolphins)
                {
                    dolphinsList.Add((DolphinsFamilyMember) p);
                }

                target = C_ElimnateRandom<DolphinsFamilyMember>.f_EliminatingRandom(_lastTargetDelph, dolphinsList);
                _lastTargetDelph = (DolphinsFamilyMember) target;
                strikerTeam = Players.Where(p => p is PepasFamilyMember);
            }

            // The target starts with IsHoax false. A family member sets it true in CatchBall only
            // when readied; otherwise the ball falls.
            target.IsHoax = false;
            ball.Flight(target, Efects.ToArray());

            // Readiness is cleared on every player through the field, bypassing the Computer guard
            // in the setter.
            foreach (var player in Players)
            {
                player._redyGo = false;
            }

            // Each member of the striker's own team has the skills spent on this shot reset; for
            // family members this also restarts their UI buttons.
            foreach (var member in strikerTeam)
            {
                member.ResetSkills();
            }

            // The tutorial appears at the target only while isFirsHit is set, and a stored
            // "firstHit" key turns it off for good.
            if (PlayerPrefs.HasKey("firstHit"))
            {
                VolleyballController.Instance.isFirsHit = false;
            }

            if (VolleyballController.Instance.isFirsHit)
            {
                VolleyballController.Instance._tutor.f_ActiveTutor(target);
            }
        }

        private static DolphinsFamilyMember _lastTargetDelph;
        private static PepasFamilyMember _lastTargetPepas;
        /// <summary>
        /// The ball drops to this player's FallPos, and OnBallFall is raised only when that fall
        /// completes.
        /// </summary>
        public virtual void BallFall(Ball ball)
        {
            ball.Fall(FallPos.position, () =>
            {
                OnBallFall?.Invoke(this, null);
            });
        }

        protected virtual void ResetSkills()
        {
            Efects.Clear();
        }

        /// <summary>
        /// A null array is ignored, and an effect already held is not added twice.
        /// </summary>
        protected void AddSkills(params Ball.Efects[] efcts)
        {
            if (efcts == null)
            {
                return;
            }

            foreach (var efect in efcts)
            {
                if (!Efects.Contains(efect))
                {
                    Efects.Add(efect);
                }
            }
        }

        protected void RemoveSkills(params Ball.Efects[] efcts)
        {
            if (efcts == null)
            {
                return;
            }

            foreach (var efect in efcts)
            {
                if (Efects.Contains(efect))
                {
                    Efects.Remove(efect);
                }
            }
        }

        public abstract void Select();
        public abstract void UnSelect();
        public abstract void PlayCatchAnim();
        public abstract void BallSelect();
    }
}
