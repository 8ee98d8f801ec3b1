namespace Assets._Scripts.All.CrossSetings
{
    /// <summary>
    /// The match's mode: IsSingle (the dolphins play by themselves, the default) or two players, and
    /// UnderFour (a team sends the ball over after at most three passes).
    /// </summary>
    public static class MenuSetings
    {
        public static bool IsSingle = true;
        public static bool UnderFour;
    }
}
