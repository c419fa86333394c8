public static class VipBonusValue
{
    public static float damePlaneRate;
}
