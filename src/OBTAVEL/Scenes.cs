/*
 * Gives every game scene a fixed number, from None at 0 through menu, rating and store scenes, the
 * story scenes with their end or extra scenes, up to test scenes ending at 24.
 */
using OBTAVEL;

namespace OBTAVEL
{
    public enum Scenes
    {
        None = 0,
        MainMenu = 1,
        RateMeScene = 2,
        PurchaseMeNew = 3,
        HomeADSBox = 4,
        /// <summary>
        /// Story scenes start at 5, after the four menu and store entries.
        /// </summary>
        Scene1 = 5,
        Scene1_End = 6,
        Scene2 = 7,
        Scene2_End = 8,
        Scene3 = 9,
        Scene3Lift = 10,
        Scene4 = 11,
        Scene4_End = 12,
        Scene5 = 13,
        Scene6 = 14,
        Scene7 = 15,
        Scene8 = 16,
        Scene9 = 17,
        Scene10 = 18,
        Scene11 = 19,
        Scene11ValleyBall = 20,
        Scene12 = 21,
        NewAdsDemo = 22,
        NotifyTest = 23,
        PopularTestLight = 24,
    }
}
