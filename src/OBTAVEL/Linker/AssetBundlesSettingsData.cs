/*
 * Declares an empty class with no base type and no members.
 */
namespace OBTAVEL.Linker
{
    public class AssetBundlesSettingsData
    {
    }
}
