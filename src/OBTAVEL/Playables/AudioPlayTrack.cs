using UnityEngine.Timeline;

namespace OBTAVEL.Playables
{
	/// <summary>
	/// The timeline track that holds the audio clips (AudioPlayClip, AudioPlayName).
	/// </summary>
	public class AudioPlayTrack : TrackAsset
	{
	}
}
