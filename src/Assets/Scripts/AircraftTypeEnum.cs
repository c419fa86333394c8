/// <summary>
/// Aircraft types numbered 1 to 10; stored preference keys and AircraftSheet lookups use these
/// integers.
/// </summary>
public enum AircraftTypeEnum
{
    BataFD = 1,
    SkyWraith = 2,
    FuryOfAres = 3,
    Aircraft4 = 4,
    Aircraft5 = 5,
    MacBird = 6,
    TwilightX = 7,
    StarBomb = 8,
    IceShard = 9,
    ThunderBolt = 10
}
