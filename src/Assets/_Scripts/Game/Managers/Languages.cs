namespace Assets._Scripts.Game.Managers
{
    /// <summary>
    /// The languages of the car-trip sounds, which C_SoundController turns into clip suffixes.
    /// </summary>
    public static class Languages
    {
        public enum Language
        {
            English,
            Russian,
            Spanish,
            German,
            Portuguese,
            French
        }
    }
}
