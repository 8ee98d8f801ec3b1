namespace OBTAVEL.SceneManagement
{
	/// <summary>
	/// Something the scene loader asks on each switch, offers with a higher priority first, until one replies.
	/// </summary>
	public interface ISceneOffer
	{
		int priority { get; }

		/// <summary>
		/// Asked when the player leaves current_scene for target_scene. Null: not shown, the next offer is asked.
		/// A reply ends the asking; its scene, if it names one, replaces the target.
		/// </summary>
		OfferReply Ask(string current_scene, string target_scene);
	}
}
