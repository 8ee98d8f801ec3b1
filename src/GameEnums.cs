/// <summary>
/// Shared small enums for game state, side, walk animation and walk direction.
/// </summary>
public enum GameState
{
    Menu,
    Game
}

public enum Side
{
    Right,
    Left
}

public enum WalkAnimType
{
    Walk,
    SpecRun,
    Run,
    BagWalk
}

public enum WalkDirection
{
    left,
    right,
    none,
    inverse
}
