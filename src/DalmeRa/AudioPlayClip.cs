/*
 * Empty subclass of the OBTAVEL audio clip; the constructor only calls the base constructor.
 */
using UnityEngine;

namespace DalmeRa
{
    public class AudioPlayClip : OBTAVEL.Playables.AudioPlayClip
    {
        public AudioPlayClip() : base()
        {
        }
    }
}
