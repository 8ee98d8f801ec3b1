using System;
using System.Collections.Generic;
using System.Linq;
using Assets._Scripts.All.Abstract.Interfaces;
using DG.Tweening;
using UnityEngine;

namespace Assets._Scripts.Game
{
    public class Ball : MonoBehaviour, IPauseble
    {
        public class TrackPoller
        {
            public List<SpriteRenderer> _allTrackList;
            private readonly Queue<SpriteRenderer> _notUseTrackQueue;
            public Sprite _trackSprite;

            public TrackPoller(Sprite trackSprite)
            {
                _trackSprite = trackSprite;
                _allTrackList = new List<SpriteRenderer>();
                _notUseTrackQueue = new Queue<SpriteRenderer>();

                for (var i = 0; i < 30; i++)
                {
                    _notUseTrackQueue.Enqueue(NewTrack());
                }
            }

            private SpriteRenderer NewTrack()
            {
                var gameObject = new GameObject();
                var sr = gameObject.AddComponent<SpriteRenderer>();

                sr.sprite = _trackSprite;
                sr.sortingOrder = 50;
                sr.enabled = false;

                _allTrackList.Add(sr);

                return sr;
            }

            public void SetTrackInPos(Vector3 pos)
            {
                var track = _notUseTrackQueue.Count > 0 ? _notUseTrackQueue.Dequeue() : null;
                if (!track)
                {
                    track = NewTrack();
                    track.enabled = true;
                }

                track.transform.position = pos;
                track.enabled = true;
            }

            public void HideAll()
            {
                foreach (var track in _allTrackList)
                {
                    track.enabled = false;
                    _notUseTrackQueue.Enqueue(track);
                }
            }
        }

        public enum Efects
        {
            Power,
            Hide,
            Tracker,
            Freze
        }

        public float Speed;
        public Sprite DatSprite;
 
        [SerializeField] private Animator _animator;
        private SpriteRenderer _renderer;

        private Sequence _sequence;
        public Animator Animator
        {
            get { return _animator ? _animator : _animator = GetComponent<Animator>(); }
        }

        private Transform targeTransform;

        public Vector3 Position
        {
            get { return transform.position; }
            set
            {
                transform.position = value;
                _shadow.transform.position = new Vector3(transform.position.x, transform.position.y + _shadowOffset.y);
            }
        }
        
        public TrackPoller _tracker;

        private void Awake()
        {
            _renderer = GetComponentInChildren<SpriteRenderer>();
            targeTransform = new GameObject("BallTwo").transform;
            _tracker = new TrackPoller(DatSprite);
            _shadowOffset = new Vector3(0,-1);
        }
        
        public void Fall(Vector3 targetPos, TweenCallback onComplete)
        {
            var startPos = transform.position;
            _sequence = transform.DOJump(targetPos, 1, 3, 1.2f, false)
                .OnComplete(onComplete)
                .OnUpdate(() =>
                {
                    _shadow.transform.position = new Vector3(this.transform.position.x,
                        (this.transform.position.x - startPos.x) * (targetPos.y - startPos.y) /
                        (targetPos.x - startPos.x) + startPos.y + _shadowOffset.y);
                });
        }

        private float _timeKof = 0.9f;

        public void Flight(Player target, params Efects[] efects)
        {
            _animator.Play("ball_rotate");
            if (target.IsHoax)
            {
                target.BallSelect();
            }

            var member = target as PepasFamilyMember;
            var time = _timeKof * Vector3.Distance(transform.position, target.TargetPos.position);

            if (time > 2 && time < 3)
            {
                time *= 0.8f;
            }
            else if (time > 3 && time <4)
            {
                time *= 0.7f;
            }
            else if (time > 4 && time < 5)
            {
                time *= 0.6f;
            }
            else if (time > 5 && time < 10)
            {
                time *= 0.5f;
            }
            
            
            var duration = time / Speed;
            _timeKof -= 0.001f;
            
            var rotateSequence =  DOTween.Sequence()
                .Append(transform.DORotate(new Vector3(0, 0, transform.rotation.eulerAngles.z + 90), 3))
                .Append(transform.DORotate(new Vector3(0, 0, transform.rotation.eulerAngles.z + 180), 3))
                .Append(transform.DORotate(new Vector3(0, 0, transform.rotation.eulerAngles.z + 270), 3))
                .Append(transform.DORotate(new Vector3(0, 0, transform.rotation.eulerAngles.z + 350), 3))
                .SetLoops(-1);


           

            if (efects != null)
            {
                if (efects.Contains(Efects.Tracker))
                {
                    targeTransform.position = transform.position;
                    targeTransform.DOJump(target.TargetPos.position, 2, 1, 0.5f, false)
                        .OnUpdate( () =>
                        {
                            _tracker.SetTrackInPos(targeTransform.position);
                        }).SetEase(Ease.Linear);
                }
            }


            _sequence = transform.DOJump(target.TargetPos.position, 2, 1, duration, false);
            var startPos = transform.position;
            _sequence.OnComplete(() =>
                    {
                        if (member != null)
                        {
                            member._effect.gameObject.SetActive(false);
                        }

                        rotateSequence.Kill();
                        _tracker.HideAll();
                        target.CatchBall(this, new Efects[0]);
                        _renderer.color = new Color(1, 1, 1, 1);
                    }).OnUpdate(() =>
                    {
                        transform.localScale = new Vector2(transform.localPosition.z, transform.localPosition.z);
                        _shadow.transform.position = new Vector3(this.transform.position.x,
                            (this.transform.position.x - startPos.x) * (target.TargetPos.position.y - startPos.y) /
                             (target.TargetPos.position.x - startPos.x) + startPos.y+_shadowOffset.y);
                        if (transform.localPosition.z > 0.75f)
                        {
                            _renderer.sortingOrder = 40;
                        }
                        else if (transform.localPosition.z > 0.5f)
                        {
                            _renderer.sortingOrder = 15;
                        }

                        if (Vector3.Distance(target.TargetPos.position, transform.position) < 40)
                        {
                            if (target.IsHoax || target.State == PlayerState.Active)
                            {
                                target.PlayCatchAnim();
                            }
                        }
                    })
                .SetEase(MyLinearEase);
        }

        public float MyLinearEase(float time, float duration, float overshootOrAmplitude, float period)
        {
            return time / duration;
        }

        public void Pause()
        {
            _sequence.Pause();
        }

        public void Restore()
        {
            _sequence.Play();
        }

        private Vector3 _shadowOffset;
        public SpriteRenderer _shadow ;
    }
}
