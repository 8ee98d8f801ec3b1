namespace OBTAVEL
{
	/// <summary>
	/// The way the game is played, sent with every analytics event: the platform at start, then the age mode chosen in the menu.
	/// </summary>
	public enum AnalyticsGameMode
	{
		Desktop,
		Mobile,
		mode2,
		mode5
	}
}
