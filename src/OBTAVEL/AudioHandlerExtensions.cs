using OBTAVEL.Audio;

namespace OBTAVEL
{
	/// <summary>
	/// Sets a sound handle's stream group and looping.
	/// </summary>
	public static class AudioHandlerExtensions
	{
		public static AudioHandler Group(this AudioHandler handler, StreamGroup group)
		{
			handler.group = group;
			return handler;
		}

		public static AudioHandler SetLoop(this AudioHandler handler, bool loop)
		{
			return handler.Loop(loop);
		}
	}
}
