// The base of every test: the engine is static, so tests run one at a time, each on a freshly booted engine.
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	protected GameTest()
	{
		Engine.SystemLanguage = SystemLanguage.English;
		Engine.Boot();
		SceneTable.Register();
	}

	/// Loads a scene as the game does and runs its first frame.
	protected static void Load(string scene)
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
		Engine.Step();
	}

	protected static bool Logged(string part) { return Engine.Log.Exists(l => l.Contains(part)); }

	protected static string Active { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }

	/// Whether the newest voice or effect playing is one of these clips.
	protected static bool Playing(params string[] clips) { return SoundEffectsController.soundTrackNOW && System.Array.IndexOf(clips, SoundEffectsController.soundTrackNOW.AudioSrc.clip.name) >= 0; }

	/// Runs frames until done() holds or the seconds are up; tells whether it holds.
	protected static bool RunUntil(System.Func<bool> done, float seconds)
	{
		for (int i = 0; i < seconds * 60 && !done(); i++) Engine.Step();
		return done();
	}
}
