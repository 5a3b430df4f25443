/// <summary>
/// Play modes; UnlockScene casts a scene index straight to this enum, so declaration order matters.
/// </summary>
public enum ModeCategory
{
    NewYork,
    Christmas,
    Europe,
    Japan,
    Valentines
}
