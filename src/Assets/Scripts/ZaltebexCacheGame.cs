using UnityEngine;

public static class ZaltebexCacheGame
{
    public static bool IsAlreadyPurchasePremiumPack()
    {
        return PlayerPrefs.GetInt("AlreadyPurchasePremiumPack", 0) == 1;
    }

    public static bool IsAlreadyBuyRoyalPack()
    {
        return PlayerPrefs.GetInt("AlreadyBuyRoyalPack", 0) == 1;
    }

    public static int GetAircraftUsedTimePerDay(AircraftTypeEnum type)
    {
        return PlayerPrefs.GetInt("AircraftUsedTimePerDay" + (int)type, 0);
    }

    public static int GetBettingAmountPvP()
    {
        return PlayerPrefs.GetInt("BettingAmountPvP", 0);
    }

    public static void SetBettingAmountPvP(int amount)
    {
        PlayerPrefs.SetInt("BettingAmountPvP", amount);
    }
}
