namespace OBTAVEL
{
	/// <summary>
	/// A view that ExternalLinksManager hides while the player is away at an external link (a store or web page)
	/// and shows again on return; a static view is left as it is.
	/// </summary>
	public interface IExternalLinkView
	{
		bool IsStatic { get; }

		void Show(bool show);
	}
}
