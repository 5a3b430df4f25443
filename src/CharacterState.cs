/// <summary>
/// Character phases; WindBase redraws the wind only while the character is Walking.
/// </summary>
public enum CharacterState
{
    None,
    Walking,
    CastRope,
    Jumping,
    Falling,
    Landing,
    Shake,
    Collision,
    FlyUp,
    Dead
}
