/// <summary>
/// Wingman slot: none, left or right.
/// </summary>
public enum WingmanPosType
{
    None,
    LeftWingman,
    RightWingman
}
