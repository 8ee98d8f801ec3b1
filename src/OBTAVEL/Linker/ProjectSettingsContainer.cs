/*
 * Subclass of OBTAVEL.OBTAVELSettingsData under another name that adds no members.
 */
namespace OBTAVEL.Linker
{
    public class ProjectSettingsContainer : OBTAVEL.OBTAVELSettingsData
    {
    }
}
