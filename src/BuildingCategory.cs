/// <summary>
/// Eight building size classes in three width groups: widest, wide and narrow.
/// </summary>
public enum BuildingCategory
{
    Widest_0,
    Widest_1,
    Wide_0,
    Wide_1,
    Wide_2,
    Narrow_0,
    Narrow_1,
    Narrow_2
}
