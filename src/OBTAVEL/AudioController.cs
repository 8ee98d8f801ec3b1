using System.Collections.Generic;
using OBTAVEL.Audio;

namespace OBTAVEL
{
	/// <summary>
	/// Gives the mute switch of each stream group (FX, VOICE, MUSIC); a group is made when first asked for.
	/// </summary>
	public static class AudioController
	{
		static readonly Dictionary<StreamGroup, AudioGroup> groups = new Dictionary<StreamGroup, AudioGroup>();

		public static AudioGroup GetGroup(StreamGroup group)
		{
			AudioGroup result;
			if (!groups.TryGetValue(group, out result))
				groups[group] = result = new AudioGroup(group);
			return result;
		}
	}
}
