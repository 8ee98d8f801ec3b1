/*
 * Timeline track that inherits all behaviour from the OBTAVEL audio track, while the TrackClipType
 * attributes limit its clips to the two local clip types.
 */
using UnityEngine;
using UnityEngine.Timeline;

namespace DalmeRa
{
    [TrackColor(0.4f, 0.05f, 0.77f)]
    [TrackClipType(typeof(AudioPlayClip))]
    [TrackClipType(typeof(AudioPlayName))]
    public class AudioPlayTrack : OBTAVEL.Playables.AudioPlayTrack
    {
        public AudioPlayTrack() : base()
        {
        }
    }
}
