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
}
