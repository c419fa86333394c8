using UnityEngine;

public static class CacheFireBase
{
    public static int GetNumLevelAdd_When_GetPowerUp
    {
        get { return PlayerPrefs.GetInt("NumLevelAdd_When_GetPowerUp", 10); }
    }
}
