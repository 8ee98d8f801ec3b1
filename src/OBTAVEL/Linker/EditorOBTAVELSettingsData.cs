/*
 * Subclass of OBTAVEL.EditorOBTAVELSettingsData in the Linker namespace that adds no members.
 */
namespace OBTAVEL.Linker
{
    public class EditorOBTAVELSettingsData: OBTAVEL.EditorOBTAVELSettingsData
    {
    }
}
