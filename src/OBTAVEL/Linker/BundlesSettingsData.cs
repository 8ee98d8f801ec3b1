namespace OBTAVEL.Linker
{
    //Linker for bundle settings.
    public class BundlesSettingsData
    {
    }
}
