using System;
using UnityEngine;

namespace OBTAVEL.Audio
{
	/// <summary>
	/// Finds sounds by name in Resources and makes handles that start them: Play plays the clips
	/// one after another, PlayRandom one of them.
	/// </summary>
	public static class AudioControllerBase
	{
		public static AudioClip GetSound(string name)
		{
			return Resources.Load<AudioClip>(name);
		}

		public static AudioHandler Play(string[] names)
		{
			return Play(Array.ConvertAll(names, GetSound));
		}

		public static AudioHandler Play(AudioClip[] clips)
		{
			return new AudioHandler(clips, false);
		}

		public static AudioHandler PlayRandom(params string[] names)
		{
			return new AudioHandler(Array.ConvertAll(names, GetSound), true);
		}
	}
}
