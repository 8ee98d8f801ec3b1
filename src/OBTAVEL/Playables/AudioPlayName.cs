using OBTAVEL.Audio;
using UnityEngine;
using UnityEngine.Playables;

namespace OBTAVEL.Playables
{
	/// <summary>
	/// A timeline clip that plays a sound found by name when the timeline plays it.
	/// </summary>
	public class AudioPlayName : PlayableAsset
	{
		public string sound_name;

		public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
		{
			var playable = ScriptPlayable<AudioPlayBehaviour>.Create(graph);
			playable.GetBehaviour().clip = AudioControllerBase.GetSound(sound_name);
			return playable;
		}
	}
}
