namespace OBTAVEL.Audio
{
	/// <summary>
	/// A started sound, to stop it or turn its looping on and off; Empty stands for none and ignores both.
	/// </summary>
	public struct PlayingSound
	{
		public static readonly PlayingSound Empty = new PlayingSound(null);

		readonly AudioHandler handler;

		internal PlayingSound(AudioHandler handler)
		{
			this.handler = handler;
		}

		public void Stop()
		{
			if (handler != null)
				handler.Stop();
		}

		public void Loop(bool loop)
		{
			if (handler != null)
				handler.Loop(loop);
		}
	}
}
