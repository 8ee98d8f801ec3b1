/*
 * Empty subclass of the OBTAVEL audio name clip; the constructor only calls the base constructor.
 */
using UnityEngine;
using UnityEngine.Timeline;

namespace DalmeRa
{
    public class AudioPlayName : OBTAVEL.Playables.AudioPlayName
    {
        public AudioPlayName() : base()
        {
        }
    }
}
