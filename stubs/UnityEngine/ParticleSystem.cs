// Stand-in for UnityEngine.ParticleSystem: no particles; it records whether it plays (from the start, as
// play-on-awake does, until Stop) and whether it emits.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		bool m_playing = true;
		public bool enableEmission { get; set; } = true;
		public void Play(bool withChildren = true) { Set(true, withChildren); }
		public void Stop(bool withChildren = true) { Set(false, withChildren); }
		/// Alive while it plays; there are no particles left over once stopped.
		public bool IsAlive(bool withChildren = true) { return m_playing; }
		void Set(bool playing, bool withChildren)
		{
			m_playing = playing;
			if (withChildren) foreach (var c in GetComponentsInChildren<ParticleSystem>(true)) c.m_playing = playing;
		}
	}
}
