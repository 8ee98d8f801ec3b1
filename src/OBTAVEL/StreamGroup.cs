/*
 * Three sound stream groups, FX, VOICE and MUSIC, numbered 0 to 2.
 */
namespace OBTAVEL
{
	public enum StreamGroup
	{
		FX,
		VOICE,
		MUSIC
	}
}
