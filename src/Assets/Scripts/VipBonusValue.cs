/// <summary>
/// Static bonus values, one float rate and three integer counts, shared by all callers.
/// </summary>
public static class VipBonusValue
{
    public static float damePlaneRate;
    public static int itemLife;
    public static int itemPowerUp;
    public static int ticketLuckyWheel;
}
