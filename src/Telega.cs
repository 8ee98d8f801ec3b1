/*
 * Loops a cart sound while this object's Animator is enabled and FX sound is on, and stops it as
 * soon as either turns off.
 */
using UnityEngine;

public class Telega : MonoBehaviour
{
    private Animator anim;
    private AudioSource aus;
    // Use this for initialization
    void Start()
    {
        anim = this.GetComponent<Animator>();
        // The AudioSource is added at start, so each instance plays its own copy of the sound.
        aus = this.gameObject.AddComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (this.anim.enabled && StaticParams.isSound)
        {
            if (!aus.isPlaying)
            {
                // The clip is fetched on the first play and reused after that.
                if (!aus.clip)
                {
                    aus.clip = SoundEffectsController.SelectSingle("тележка едет");
                }
                aus.Play();
            }
            return;
        }
        aus.Stop();
    }
}
