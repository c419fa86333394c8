/*
 * Reads settings stored in PlayerPrefs. Each getter falls back to a built-in default when its key
 * was never written: 10 for both level values and 0 for the version value. The two event day
 * values come back as stored strings and are not parsed.
 */
using UnityEngine;

public static class CacheFireBase
{
    public static int GetNumLevelAdd_When_GetPowerUp
    {
        get { return PlayerPrefs.GetInt("NumLevelAdd_When_GetPowerUp", 10); }
    }

    public static string GetDayStartEvent
    {
        get { return PlayerPrefs.GetString("DayStartEvent", "2019-07-01"); }
    }

    public static string GetDayFinishEvent
    {
        get { return PlayerPrefs.GetString("DayFinishEvent", "2019-08-31"); }
    }

    public static int GetLevelUnlockOfferWall
    {
        get { return PlayerPrefs.GetInt("LevelUnlockOfferWall", 10); }
    }

    public static int GetVersionUnlockOfferWall
    {
        get { return PlayerPrefs.GetInt("VersionUnlockOfferWall", 0); }
    }
}
