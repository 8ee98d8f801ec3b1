using OBTAVEL.Audio;
using UnityEngine;
using UnityEngine.Playables;

namespace OBTAVEL.Playables
{
	/// <summary>
	/// Plays its clip when the timeline reaches the clip that made it.
	/// </summary>
	public class AudioPlayBehaviour : PlayableBehaviour
	{
		public AudioClip clip;

		public override void OnBehaviourPlay(Playable playable, FrameData info)
		{
			AudioControllerBase.Play(new AudioClip[] { clip }).Start();
		}
	}
}
