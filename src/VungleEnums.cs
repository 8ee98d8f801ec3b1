/// <summary>
/// Ad orientation and gender options; VungleGender.None is -1, so Male is 0.
/// </summary>
public enum VungleAdOrientation
{
    AutoRotate,
    MatchVideo
}

public enum VungleGender
{
    None = -1,
    Male,
    Female
}
