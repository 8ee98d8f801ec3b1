/*
 * Component that holds a DataManager reference and a PlayingSound, which starts as
 * PlayingSound.Empty and is stopped whenever the component is disabled.
 */
using OBTAVEL.Audio;
using UnityEngine;

namespace OBTAVEL.PurchaseDialogue
{
    public class PurchasePhrase : MonoBehaviour
    {
        public DataManager data_manager;

        PlayingSound playing = PlayingSound.Empty;

        void OnEnable()
        {
        }

        void OnDisable()
        {
            playing.Stop();
        }
    }
}
