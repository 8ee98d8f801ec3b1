/*
 * At static awake, marks itself done with AwakeStatic and hands LocalizationManager a new
 * LocalizationResources instance to initialize from.
 */
using OBTAVEL;
using OBTAVEL.Localization;

namespace OBTAVEL.Localization
{
    public static class InitLocalization
    {
        [AwakeStatic(false)]
        public static void Init()
        {
            AwakeStatic.Done(typeof(InitLocalization));
            LocalizationManager.Initialize(new LocalizationResources());
        }

    }
}
