/// <summary>
/// The shop's buttons, as ShopScene.OnClick takes them; a pack key indexes IAPHelper.EnergyID.
/// </summary>
public enum buttons
{
    key1,
    key2,
    key3,
    key4,
    key5,
    key6,
    back
}
