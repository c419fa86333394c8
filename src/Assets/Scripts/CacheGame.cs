using UnityEngine;

public static class CacheGame
{
    public static int numItemPowerUpUse;
    public static int numLifeUpUse;
    public static int numUsingSkill;

    public static int GetMaxLevel(string mode)
    {
        return PlayerPrefs.GetInt("MaxLevel" + mode, 0);
    }

    public static void SetSpaceShipUserSelected(int type)
    {
        PlayerPrefs.SetInt("SpaceShipUserSelected", type);
    }

    public static int GetSpaceShipUserSelected()
    {
        return PlayerPrefs.GetInt("SpaceShipUserSelected", (int)AircraftTypeEnum.BataFD);
    }

    public static int GetSpaceShipUserSelectedExtraLevel()
    {
        return PlayerPrefs.GetInt("SpaceShipUserSelectedExtraLevel", (int)AircraftTypeEnum.BataFD);
    }

    public static int GetSpaceShipUserTry()
    {
        return PlayerPrefs.GetInt("SpaceShipUserTry", (int)AircraftTypeEnum.BataFD);
    }

    public static int GetSpaceShipTournament()
    {
        return PlayerPrefs.GetInt("SpaceShipTournament", (int)AircraftTypeEnum.BataFD);
    }

    public static int GetSpaceShipIsUnlocked(int type)
    {
        return PlayerPrefs.GetInt("SpaceShipIsUnlocked" + type, type == (int)AircraftTypeEnum.BataFD ? 1 : 0);
    }

    public static Rank GetSpaceShipRank(AircraftTypeEnum type)
    {
        return (Rank)PlayerPrefs.GetInt("SpaceShipRank" + (int)type, (int)Rank.C);
    }

    public static void SetSpaceShipRank(AircraftTypeEnum type, Rank rank)
    {
        PlayerPrefs.SetInt("SpaceShipRank" + (int)type, (int)rank);
    }

    public static int GetSpaceShipLevel(AircraftTypeEnum type)
    {
        return PlayerPrefs.GetInt("SpaceShipLevel" + (int)type, 1);
    }

    public static void SetSpaceShipLevel(AircraftTypeEnum type, int level)
    {
        PlayerPrefs.SetInt("SpaceShipLevel" + (int)type, level);
    }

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
}
