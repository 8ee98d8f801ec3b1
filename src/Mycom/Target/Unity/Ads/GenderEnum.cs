/*
 * Gender codes stored as short; Unspecified is -1, apart from Unknown at 0.
 */
namespace Mycom.Target.Unity.Ads
{
    public enum GenderEnum : short
    {
        Female = 2,
        Male = 1,
        Unknown = 0,
        Unspecified = -1
    }
}
