/// <summary>
/// Phases of a game round, from Ready through jumping and landing to Gameover.
/// </summary>
public enum GameState
{
    None,
    Ready,
    MoveBuildingForNextJump,
    CastRopeForNextJump,
    Jumping,
    Falling,
    Collision,
    Landing,
    Shake,
    SaveMe,
    Gameover
}
