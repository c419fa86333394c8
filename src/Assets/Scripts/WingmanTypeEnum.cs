/// <summary>
/// Seven wingman kinds, plus None at zero.
/// </summary>
public enum WingmanTypeEnum
{
    None,
    GatlingGun,
    AutoGatlingGun,
    Lazer,
    DoubleGalting,
    HomingMissile,
    Splasher,
    LightningBlade
}
