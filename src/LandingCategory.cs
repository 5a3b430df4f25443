/// <summary>
/// Landing grades, declared from Perfect down to Danger.
/// </summary>
public enum LandingCategory
{
    Perfect,
    Good,
    Ok,
    Danger
}
