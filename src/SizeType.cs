/// <summary>
/// Sizing choice: none, or calculate width or height; it has the same members as ScaleType.
/// </summary>
public enum SizeType
{
    None,
    CalcWidth,
    CalcHeight
}
