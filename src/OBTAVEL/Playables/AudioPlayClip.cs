using UnityEngine;
using UnityEngine.Playables;

namespace OBTAVEL.Playables
{
	/// <summary>
	/// A timeline clip that plays an audio clip when the timeline plays it.
	/// </summary>
	public class AudioPlayClip : PlayableAsset
	{
		public AudioClip clip;

		public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
		{
			var playable = ScriptPlayable<AudioPlayBehaviour>.Create(graph);
			playable.GetBehaviour().clip = clip;
			return playable;
		}
	}
}
