/*
 * Stores player progress and wallet values in PlayerPrefs and keeps three in-memory counters. Each
 * accessor reads or writes one key. Per-item values append the type's integer to the key, so
 * SpaceShipRank for FuryOfAres uses the key SpaceShipRank3. Getters return a default when the key
 * is absent: rank C, level 1, counts and totals 0, the BataFD aircraft, and None for wingman and
 * wing selections. A getter and its setter must use the same key string; renaming one makes stored
 * values invisible to the other.
 */
using UnityEngine;

public static class CacheGame
{
    /// <summary>
    /// These counters are plain statics that this class never saves to PlayerPrefs.
    /// </summary>
    public static int numItemPowerUpUse;
    public static int numLifeUpUse;
    public static int numUsingSkill;

    /// <summary>
    /// mode is appended directly, so GetMaxLevel("Hard") reads the key MaxLevelHard; a mode never
    /// saved returns 0.
    /// </summary>
    public static int GetMaxLevel(string mode)
    {
        return PlayerPrefs.GetInt("MaxLevel" + mode, 0);
    }

    /// <summary>
    /// Stores the aircraft type as an int under the key that GetSpaceShipUserSelected reads.
    /// </summary>
    public static void SetSpaceShipUserSelected(int type)
    {
        PlayerPrefs.SetInt("SpaceShipUserSelected", type);
    }

    public static int GetSpaceShipUserSelected()
    {
        // Defaults to BataFD, the one aircraft that GetSpaceShipIsUnlocked treats as unlocked
        // without a stored value.
        return PlayerPrefs.GetInt("SpaceShipUserSelected", (int)AircraftTypeEnum.BataFD);
    }

    /// <summary>
    /// Shares the BataFD default but has its own key, so it can differ from the main selection.
    /// </summary>
    public static int GetSpaceShipUserSelectedExtraLevel()
    {
        return PlayerPrefs.GetInt("SpaceShipUserSelectedExtraLevel", (int)AircraftTypeEnum.BataFD);
    }

    /// <summary>
    /// The try and tournament aircraft values likewise fall back to BataFD when unset.
    /// </summary>
    public static int GetSpaceShipUserTry()
    {
        return PlayerPrefs.GetInt("SpaceShipUserTry", (int)AircraftTypeEnum.BataFD);
    }

    public static int GetSpaceShipTournament()
    {
        return PlayerPrefs.GetInt("SpaceShipTournament", (int)AircraftTypeEnum.BataFD);
    }

    /// <summary>
    /// Returns 1 or 0 rather than a bool, and only type 1 (BataFD) defaults to 1; for example, type
    /// 4 with no stored key gives 0. Any int is accepted and simply reads its own key.
    /// </summary>
    public static int GetSpaceShipIsUnlocked(int type)
    {
        return PlayerPrefs.GetInt("SpaceShipIsUnlocked" + type, type == (int)AircraftTypeEnum.BataFD ? 1 : 0);
    }

    /// <summary>
    /// Casts the stored int back to Rank without a range check, so a stored value outside the enum
    /// comes back as an unnamed Rank.
    /// </summary>
    public static Rank GetSpaceShipRank(AircraftTypeEnum type)
    {
        return (Rank)PlayerPrefs.GetInt("SpaceShipRank" + (int)type, (int)Rank.C);
    }

    public static void SetSpaceShipRank(AircraftTypeEnum type, Rank rank)
    {
        PlayerPrefs.SetInt("SpaceShipRank" + (int)type, (int)rank);
    }

    /// <summary>
    /// A type that was never saved starts at level 1.
    /// </summary>
    public static int GetSpaceShipLevel(AircraftTypeEnum type)
    {
        return PlayerPrefs.GetInt("SpaceShipLevel" + (int)type, 1);
    }

    public static void SetSpaceShipLevel(AircraftTypeEnum type, int level)
    {
        PlayerPrefs.SetInt("SpaceShipLevel" + (int)type, level);
    }

    /// <summary>
    /// The left and right wingman slots use separate keys, and both default to None.
    /// </summary>
    public static void SetWingManLeftUserSelected(int type)
    {
        PlayerPrefs.SetInt("WingManLeftUserSelected", type);
    }

    public static int GetWingManLeftUserSelected()
    {
        return PlayerPrefs.GetInt("WingManLeftUserSelected", (int)WingmanTypeEnum.None);
    }

    public static void SetWingManRightUserSelected(int type)
    {
        PlayerPrefs.SetInt("WingManRightUserSelected", type);
    }

    public static int GetWingManRightUserSelected()
    {
        return PlayerPrefs.GetInt("WingManRightUserSelected", (int)WingmanTypeEnum.None);
    }

    /// <summary>
    /// The try and tournament wingman values also default to None.
    /// </summary>
    public static int GetWingManUserTry()
    {
        return PlayerPrefs.GetInt("WingManUserTry", (int)WingmanTypeEnum.None);
    }

    public static int GetWingManLeftTournament()
    {
        return PlayerPrefs.GetInt("WingManLeftTournament", (int)WingmanTypeEnum.None);
    }

    public static int GetWingManRightTournament()
    {
        return PlayerPrefs.GetInt("WingManRightTournament", (int)WingmanTypeEnum.None);
    }

    /// <summary>
    /// Same pattern as the aircraft: the key is WingmanRank plus the type's integer, and the
    /// default is rank C.
    /// </summary>
    public static Rank GetWingmanRank(WingmanTypeEnum type)
    {
        return (Rank)PlayerPrefs.GetInt("WingmanRank" + (int)type, (int)Rank.C);
    }

    public static void SetWingmanRank(WingmanTypeEnum type, Rank rank)
    {
        PlayerPrefs.SetInt("WingmanRank" + (int)type, (int)rank);
    }

    public static int GetWingmanLevel(WingmanTypeEnum type)
    {
        return PlayerPrefs.GetInt("WingmanLevel" + (int)type, 1);
    }

    public static void SetWingmanLevel(WingmanTypeEnum type, int level)
    {
        PlayerPrefs.SetInt("WingmanLevel" + (int)type, level);
    }

    /// <summary>
    /// Wing selection follows the wingman pattern, with None as the default.
    /// </summary>
    public static void SetWingUserSelected(int type)
    {
        PlayerPrefs.SetInt("WingUserSelected", type);
    }

    public static int GetWingUserSelected()
    {
        return PlayerPrefs.GetInt("WingUserSelected", (int)WingTypeEnum.None);
    }

    public static int GetWingUserTry()
    {
        return PlayerPrefs.GetInt("WingUserTry", (int)WingTypeEnum.None);
    }

    public static int GetWingTournament()
    {
        return PlayerPrefs.GetInt("WingTournament", (int)WingTypeEnum.None);
    }

    /// <summary>
    /// Wing rank and level keys are WingRank and WingLevel plus the type's integer, defaulting to C
    /// and 1.
    /// </summary>
    public static Rank GetWingRank(WingTypeEnum type)
    {
        return (Rank)PlayerPrefs.GetInt("WingRank" + (int)type, (int)Rank.C);
    }

    public static void SetWingRank(WingTypeEnum type, Rank rank)
    {
        PlayerPrefs.SetInt("WingRank" + (int)type, (int)rank);
    }

    public static int GetWingLevel(WingTypeEnum type)
    {
        return PlayerPrefs.GetInt("WingLevel" + (int)type, 1);
    }

    public static void SetWingLevel(WingTypeEnum type, int level)
    {
        PlayerPrefs.SetInt("WingLevel" + (int)type, level);
    }

    /// <summary>
    /// Reads 0 until the key has been written.
    /// </summary>
    public static int PopupCardPackIsSelling
    {
        get { return PlayerPrefs.GetInt("PopupCardPackIsSelling", 0); }
    }

    /// <summary>
    /// Returns the highest cleared level over the three difficulties; for example, Normal 12, Hard
    /// 5 and Hell unset gives 12.
    /// </summary>
    public static int GetMaxLevel3Difficult()
    {
        return System.Math.Max(GetMaxLevel("Normal"), System.Math.Max(GetMaxLevel("Hard"), GetMaxLevel("Hell")));
    }

    /// <summary>
    /// Defaults to 1, while the max level values default to 0.
    /// </summary>
    public static int GetCurrentLevel()
    {
        return PlayerPrefs.GetInt("CurrentLevel", 1);
    }

    public static int GetMaxWavesEndlessReached()
    {
        return PlayerPrefs.GetInt("MaxWavesEndlessReached", 0);
    }

    /// <summary>
    /// Totals store absolute values, so callers add to the current total themselves, as
    /// GameContext.AddGiftToPlayer does.
    /// </summary>
    public static int GetTotalCoin()
    {
        return PlayerPrefs.GetInt("TotalCoin", 0);
    }

    /// <summary>
    /// Writes the int exactly as given, with no lower bound or overflow check.
    /// </summary>
    public static void SetTotalCoin(int value)
    {
        PlayerPrefs.SetInt("TotalCoin", value);
    }

    public static int GetTotalGem()
    {
        return PlayerPrefs.GetInt("TotalGem", 0);
    }

    public static void SetTotalGem(int value)
    {
        PlayerPrefs.SetInt("TotalGem", value);
    }

    public static int GetTotalEnergy()
    {
        return PlayerPrefs.GetInt("TotalEnergy", 0);
    }

    public static void SetTotalEnergy(int value)
    {
        PlayerPrefs.SetInt("TotalEnergy", value);
    }

    public static int GetTotalItemLife()
    {
        return PlayerPrefs.GetInt("TotalItemLife", 0);
    }

    public static void SetTotalItemLife(int value)
    {
        PlayerPrefs.SetInt("TotalItemLife", value);
    }

    public static int GetTotalItemPowerUp()
    {
        return PlayerPrefs.GetInt("TotalItemPowerUp", 0);
    }

    public static void SetTotalItemPowerUp(int value)
    {
        PlayerPrefs.SetInt("TotalItemPowerUp", value);
    }

    public static int GetTotalItemActiveSkill()
    {
        return PlayerPrefs.GetInt("TotalItemActiveSkill", 0);
    }

    public static void SetTotalItemActiveSkill(int value)
    {
        PlayerPrefs.SetInt("TotalItemActiveSkill", value);
    }

    /// <summary>
    /// Purchase and pack values are ints that read 0 until written.
    /// </summary>
    public static int GetBuyInfinityPack()
    {
        return PlayerPrefs.GetInt("BuyInfinityPack", 0);
    }

    public static void SetBuyInfinityPack(int value)
    {
        PlayerPrefs.SetInt("BuyInfinityPack", value);
    }

    /// <summary>
    /// Day values are plain ints whose meaning the caller decides; the default is 0.
    /// </summary>
    public static int GetLastDayOpenGame()
    {
        return PlayerPrefs.GetInt("LastDayOpenGame", 0);
    }

    public static void SetLastDayOpenGame(int value)
    {
        PlayerPrefs.SetInt("LastDayOpenGame", value);
    }

    /// <summary>
    /// These setters overwrite the stored count with value, so passing 0 clears it.
    /// </summary>
    public static void SetTotalShowX3Coin(int value)
    {
        PlayerPrefs.SetInt("TotalShowX3Coin", value);
    }

    public static void SetNumUseHourlyRewardOneDay(int value)
    {
        PlayerPrefs.SetInt("NumUseHourlyRewardOneDay", value);
    }

    public static void SetNumShowStarterPackInLose(int value)
    {
        PlayerPrefs.SetInt("NumShowStarterPackInLose", value);
    }

    public static void SetRemainWatchAdsToGetPackToday(int value)
    {
        PlayerPrefs.SetInt("RemainWatchAdsToGetPackToday", value);
    }

    public static void SetNumGemGetToday(int value)
    {
        PlayerPrefs.SetInt("NumGemGetToday", value);
    }

    public static void SetNumCardGetToday(int value)
    {
        PlayerPrefs.SetInt("NumCardGetToday", value);
    }

    public static void SetNumUseVideoEndGameOneDay(int value)
    {
        PlayerPrefs.SetInt("NumUseVideoEndGameOneDay", value);
    }

    public static void SetIndexRandomVideoEndGameFirst(int value)
    {
        PlayerPrefs.SetInt("IndexRandomVideoEndGameFirst", value);
    }

    public static void SetNumItemEvent(int value)
    {
        PlayerPrefs.SetInt("NumItemEvent", value);
    }

    public static void SetTotalPlayEndless(int value)
    {
        PlayerPrefs.SetInt("TotalPlayEndless", value);
    }

    public static void SetSecondaryWeaponSelected(int value)
    {
        PlayerPrefs.SetInt("SecondaryWeaponSelected", value);
    }

    public static int GetTotalDayLogin()
    {
        return PlayerPrefs.GetInt("TotalDayLogin", 0);
    }

    public static int GetClaimedAllGiftDailyLogin()
    {
        return PlayerPrefs.GetInt("ClaimedAllGiftDailyLogin", 0);
    }

    /// <summary>
    /// day is appended to the key, for example StatusClaimDailyLogin3 for day 3; unset days return
    /// 0.
    /// </summary>
    public static int GetStatusClaimDailyLogin(int day)
    {
        return PlayerPrefs.GetInt("StatusClaimDailyLogin" + day, 0);
    }

    public static int GetPurchasedVIPPack()
    {
        return PlayerPrefs.GetInt("PurchasedVIPPack", 0);
    }

    public static int GetPurchasedStarterPack()
    {
        return PlayerPrefs.GetInt("PurchasedStarterPack", 0);
    }

    /// <summary>
    /// Takes a raw int type and an int flag. Writing 0 for type 1 overrides the default of 1 that
    /// GetSpaceShipIsUnlocked gives BataFD.
    /// </summary>
    public static void SetSpaceShipIsUnlocked(int type, int value)
    {
        PlayerPrefs.SetInt("SpaceShipIsUnlocked" + type, value);
    }

    /// <summary>
    /// Wingman, wing and secondary-weapon unlocks use their own key prefixes with the same integer
    /// suffix.
    /// </summary>
    public static void SetWingManIsUnlocked(int type, int value)
    {
        PlayerPrefs.SetInt("WingManIsUnlocked" + type, value);
    }

    public static void SetWingIsUnlocked(int type, int value)
    {
        PlayerPrefs.SetInt("WingIsUnlocked" + type, value);
    }

    public static void SetSecondaryWeaponIsUnlocked(int type, int value)
    {
        PlayerPrefs.SetInt("SecondaryWeaponIsUnlocked" + type, value);
    }

    public static int GetLastDayShowThirtyDaysLogin()
    {
        return PlayerPrefs.GetInt("LastDayShowThirtyDaysLogin", 0);
    }

    public static void SetLastDayShowThirtyDaysLogin(int value)
    {
        PlayerPrefs.SetInt("LastDayShowThirtyDaysLogin", value);
    }

    /// <summary>
    /// A property form of a get/set pair: both sides use one key, and the default is 0.
    /// </summary>
    public static int ValueBuyedStandardCombo
    {
        get { return PlayerPrefs.GetInt("ValueBuyedStandardCombo", 0); }
        set { PlayerPrefs.SetInt("ValueBuyedStandardCombo", value); }
    }

    public static int ValueBuyedMegaCombo
    {
        get { return PlayerPrefs.GetInt("ValueBuyedMegaCombo", 0); }
        set { PlayerPrefs.SetInt("ValueBuyedMegaCombo", value); }
    }

    /// <summary>
    /// pack is appended to the key, so each pack index keeps its own value, which is 0 until set.
    /// </summary>
    public static int GetInappGoldOneTime(int pack)
    {
        return PlayerPrefs.GetInt("InappGoldOneTime" + pack, 0);
    }

    public static void SetInappGoldOneTime(int pack, int value)
    {
        PlayerPrefs.SetInt("InappGoldOneTime" + pack, value);
    }

    public static void SetUsedInapp(int value)
    {
        PlayerPrefs.SetInt("UsedInapp", value);
    }

    /// <summary>
    /// Writes the key that GetPurchasedStarterPack reads; SetPurchasedVIPPack pairs with
    /// GetPurchasedVIPPack the same way.
    /// </summary>
    public static void SetPurchasedStarterPack(int value)
    {
        PlayerPrefs.SetInt("PurchasedStarterPack", value);
    }

    public static void SetPurchasedVIPPack(int value)
    {
        PlayerPrefs.SetInt("PurchasedVIPPack", value);
    }
}
