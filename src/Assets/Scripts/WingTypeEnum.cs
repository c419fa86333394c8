/// <summary>
/// Three named wing kinds, plus None at zero.
/// </summary>
public enum WingTypeEnum
{
    None,
    WingOfJustice,
    WingOfRedemption,
    WingOfResolution
}
