/// <summary>
/// Wind strength tiers; WindBase uses each member's integer value as an index into the difficulty
/// wind arrays.
/// </summary>
public enum StrengthCategory
{
    Period1,
    Period2,
    Period3,
    Period4,
    Period5,
    Period6,
    Period7AndAbove
}
