/// <summary>
/// Pack panel names; each value must match a panel name in Popup3Pack.
/// </summary>
public enum TypePackShowInPopup3Pack
{
    VipPack,
    PremiumPack,
    StarterPack
}
