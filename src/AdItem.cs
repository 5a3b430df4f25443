/// <summary>
/// One AdItem element of an AdData entry.
/// </summary>
public class AdItem
{
}
