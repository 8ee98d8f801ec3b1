/*
 * Shows a short countdown of phrases on a TextMesh, one per second, each shrinking during its
 * second, then raises OnComplete. f_Start launches the f_StartTimer coroutine. Setting isPause
 * from outside holds the sequence between its steps.
 */
namespace Assets.Script.Game.Components
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using DG.Tweening;
    using Assets._Scripts.Game.Managers;

    public class C_TextEffect : MonoBehaviour
    {
        public event System.Action OnComplete;

        public List<string> _phrazes = new List<string>();

        public bool _isReady;

        private Vector3 _startScale;

        public bool isPause;

        // Use this for initialization
        void Start()
        {
            GetComponent<Renderer>().sortingLayerName = "UI";
            // f_Start depends on this being recorded first, since each step restores the scale
            // from it.
            _startScale = transform.localScale;
        }

        public void f_Start(float time)
        {
            StartCoroutine(f_StartTimer(time));
            GetComponent<TextMesh>().text = _phrazes[0];
        }

        private IEnumerator f_StartTimer(float time = 3f)
        {
            SoundEffectsController.Play_By_Name("rstg");
            int _timerValue = 0;
            // time is a float compared with an int counter, so the loop runs ceil(time) steps: 3
            // shows phrases 0, 1 and 2, and 2.5 also shows three. _phrazes needs at least that
            // many entries.
            while (_timerValue < time)
            {
                GetComponent<TextMesh>().text = _phrazes[_timerValue];

                while (isPause)
                {
                    yield return null;
                }

                // isPause does not stop the tween or the one-second wait. Pausing only holds the
                // sequence before the tween starts or before the text is cleared.
                transform.DOScale(Vector3.one / 15f, 1f);

                yield return new WaitForSeconds(1f);

                while (isPause)
                {
                    yield return null;
                }

                transform.localScale = _startScale;
                GetComponent<TextMesh>().text = string.Empty;
                _timerValue++;
            }
            
            if (OnComplete != null)
            {
                OnComplete();
            }
        }
    }
}
