/// <summary>
/// Names the four plane slots: aircraft, left and right wingman, and wing.
/// </summary>
public enum TypePlaneShot
{
    Aircraft,
    LeftWingman,
    RightWingman,
    Wing
}
