/*
 * SetInPos moves the object to the given position and schedules Disable after onTime seconds
 * through Feature.Invoke.
 */
using Assets._Scripts.All;
using DG.Tweening;
using UnityEngine;

namespace Assets._Scripts.Game
{
    class PosHelper : MonoBehaviour
    {
        public void SetInPos(Vector3 pos, float onTime)
        {
            Enable();
            transform.position = pos;
            Feature.Invoke(onTime, Disable);
        }

        private void Enable()
        {

        }

        private void Disable()
        {

        }

        public bool CloseTo(Vector3 pos)
        {
            return false;
        }
    }
}
