/*
 * Runs a pause-and-point tutorial for the volleyball mini game. f_ActiveTutor shows this object,
 * places the hand above the given player and moves the sprites of the player, the ball and the
 * ball's tracker onto the "timer" sorting layer. It also stops the game and records in PlayerPrefs
 * that the tutorial ran. f_DeActiveTutor restores the layers, resumes the game and hides the
 * object, using the player that f_ActiveTutor stored, so the two calls must come in that order.
 */
namespace Assets._Scripts.Game.MiniGames.RemoteValleyBall
{
    using Assets._Scripts.Game;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    public class C_Tuturial : MonoBehaviour
    {
        [SerializeField]
        private GameObject _hand;

        private Player _currentP;

        public void f_ActiveTutor(Player _player)
        {
            // The object is activated before any coroutine starts, since StartCoroutine needs an
            // active GameObject.
            gameObject.SetActive(true);
            // The hand is 0.8 units above the player on y, at the same x and z.
            _hand.transform.position = new Vector3(_player.transform.position.x, _player.transform.position.y + 0.8f, _player.transform.position.z);

            _currentP = _player;

            StartCoroutine(OverrideAllChildren(_player.transform, "timer"));
            StartCoroutine(OverrideAllChildren(VolleyballController.Instance.Interface.Ball.transform, "timer"));

            PlayerPrefs.SetInt("firstHit", 1);

            VolleyballController.Instance.GameEnable(false);

            for (int i = 0; i < VolleyballController.Instance.Interface.Ball._tracker._allTrackList.Count; i++)
            {
                VolleyballController.Instance.Interface.Ball._tracker._allTrackList[i].sortingLayerName = "timer";
                
            }
        }

        public void f_DeActiveTutor()
        {
            // OverrideAllChildren does all its work before its first yield, so each call finishes
            // inside StartCoroutine, and the SetActive(false) at the end does not cut the
            // recursion short.
            StartCoroutine(OverrideAllChildren(_currentP.transform, "Default"));
            // The ball goes back to its own "Ball" layer, while the player and the trackers go to
            // "Default".
            StartCoroutine(OverrideAllChildren(VolleyballController.Instance.Interface.Ball.transform, "Ball"));
            VolleyballController.Instance.GameEnable(true);

            for (int i = 0; i < VolleyballController.Instance.Interface.Ball._tracker._allTrackList.Count; i++)
            {
                VolleyballController.Instance.Interface.Ball._tracker._allTrackList[i].sortingLayerName = "Default";

            }
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Sets the sorting layer on every SpriteRenderer below pTransform, recursing through
        /// nested coroutines. The renderer on pTransform itself is not changed.
        /// </summary>
        public IEnumerator OverrideAllChildren(Transform pTransform, string layer)
        {
            foreach (Transform tr in pTransform)
            {
                if(tr.GetComponent<SpriteRenderer>())
                    {
                    tr.GetComponent<SpriteRenderer>().sortingLayerName = layer;
                }

                if (HasChildren(tr))
                {
                    StartCoroutine(OverrideAllChildren(tr, layer));
                }
            }

            yield return true;
        }

        /// <summary>
        /// Counts the direct children by enumerating the transform; returns true when there is at
        /// least one.
        /// </summary>
        public bool HasChildren(Transform pTransform)
        {
            int childCount = 0;
            foreach (Transform tr in pTransform)
            {
                childCount++;
            }

            return childCount > 0;
        }
    }
}
