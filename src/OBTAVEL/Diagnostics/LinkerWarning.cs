namespace OBTAVEL.Diagnostics
{
	/// <summary>
	/// The field type that marks a Linker component as deprecated (an inspector warning); it holds nothing.
	/// </summary>
	[System.Serializable]
	public class LinkerWarning
	{
	}
}
