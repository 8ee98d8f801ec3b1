namespace OBTAVEL.SceneManagement
{
	/// <summary>
	/// An offer's answer when it is shown: the scene the player goes to instead of the target (none: the switch goes on).
	/// </summary>
	public class OfferReply
	{
		public readonly string next_scene;

		public OfferReply(string next_scene)
		{
			this.next_scene = next_scene;
		}
	}
}
