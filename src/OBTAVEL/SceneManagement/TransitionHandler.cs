namespace OBTAVEL.SceneManagement
{
	/// <summary>
	/// A scene switch (or a simulated one) that has been started; the loader returns it while the switch runs.
	/// </summary>
	public class TransitionHandler
	{
	}
}
