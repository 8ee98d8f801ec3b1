namespace OBTAVEL.SceneManagement
{
	/// <summary>
	/// How a scene switch looks: None only fades the screen, Default also shows the loading UI while the scene loads.
	/// </summary>
	public enum TransitionMethod
	{
		None,
		Default
	}
}
