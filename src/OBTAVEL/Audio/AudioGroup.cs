namespace OBTAVEL.Audio
{
	/// <summary>
	/// A stream group's mute switch: muting silences the sounds playing in the group and those
	/// started in it later (AudioSource.mute).
	/// </summary>
	public class AudioGroup
	{
		readonly StreamGroup stream;
		bool muted;

		internal AudioGroup(StreamGroup stream)
		{
			this.stream = stream;
		}

		public void Mute(bool mute)
		{
			muted = mute;
			foreach (SoundTrack track in SoundTrack.live)
			{
				if (track.group == stream)
					track.AudioSrc.mute = mute;
			}
		}

		public bool IsMuted()
		{
			return muted;
		}
	}
}
