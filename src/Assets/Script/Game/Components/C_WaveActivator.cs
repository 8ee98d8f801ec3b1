/*
 * Turns on the wave objects in list order when the scene starts, with a random delay before each
 * one, so they appear staggered rather than all at once.
 */
namespace Assets.Script.Game.Components
{
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    public class C_WaveActivator : MonoBehaviour
    {
        [SerializeField]
        private List<GameObject> _waves = new List<GameObject>();

        void Start()
        {
            StartCoroutine(f_Activate());
        }

        private IEnumerator f_Activate()
        {
            for (int i = 0; i < _waves.Count; i++)
            {
                // Float Random.Range includes both bounds, and the delay also comes before the
                // first wave, so four waves are all active within 1.2 seconds.
                yield return new WaitForSeconds(UnityEngine.Random.Range(0f, 0.3f));
                _waves[i].SetActive(true);
            }
        }
    }
}
