/*
 * Holds process-wide PvP and account state. Plain static fields carry session data set by other
 * code, and properties persist profile values in PlayerPrefs under fixed keys. dateTime and
 * LocalGMT supply time values, and GetWinrateText turns the stored Win and Lose counts into a
 * percentage. Gold reads and writes go through CacheGame's coin total. The Highest helpers scan
 * parallel rank and level arrays from a profile and return the 1-based position of the strongest
 * entry, or 0 when no entry has a positive level.
 */
using System;
using System.Collections.Generic;
using Mp.Pvp;
using UnityEngine;

public static class CachePvp
{
    /// <summary>
    /// A minimal user record holding an id and a display name.
    /// </summary>
    public class FbUser
    {
        public string id;
        public string name;
    }

    public class CoopPvPRoomInfo
    {
        public long timeServer;
    }

    /// <summary>
    /// The static fields from here on hold in-memory state only; this class does not save them.
    /// </summary>
    public static bool canPause;
    public static Player MyTeamate;
    public static int MyCode;
    public static int MyTeammateCode;
    public static long timeSinceStartUp;
    public static string timeFromServer;
    public static bool isConnectServer;
    public static bool isHomeOK;
    public static bool isSendLoadingTime;
    public static bool needSync;
    public static bool isRoomDestroyed;
    public static FbUser facebookUser;
    public static PlayerLevel PlayerLevel;
    public static PlayerLevel PlayerLevel2vs2;
    public static PlayerLevel MegaPlayerLevel;
    public static FriendshipStats FriendshipStats;
    public static int CountFriendsZaltebex;
    public static PlayerClan PlayerClan;
    public static PvP2vs2SeasonData PvP2vs2SeasonData;
    public static int TypeMemberClan;
    public static CoopPvPRoomInfo coopPvPRoomInfo;
    public static List<int> listOrdersGold;
    public static List<int> listPromotionsGold;
    public static List<int> listOrdersGem;
    public static List<int> listPromotionsGem;
    public static int serverX2PurchaseGold;
    public static int serverX2PurchaseGem;
    public static int FirstTabIndex;
    public static List<ShopItem> listShopItem;
    public static int PlayTime;
    public static RoomInfo RoomInfo;
    public static bool LoadMegaRank;
    public static bool isShowPopupVideo;
    public static Player Opponent;
    public static int topChat;
    public static int bottomChat;
    public static int myVip;
    public static int myVipPoint;
    public static int Ranking;
    /// <summary>
    /// These three start as new instances, so they are non-null from first use.
    /// </summary>
    public static SCVersionConfig sCVersionConfig = new SCVersionConfig();
    public static SCClientConfig sCClientConfig = new SCClientConfig();
    public static CoopPvPTournamentInfo coopPvPTournamentInfo = new CoopPvPTournamentInfo();

    /// <summary>
    /// Parses the stored server time string on every read. A null, empty or unparseable string
    /// falls back to the device's DateTime.Now.
    /// </summary>
    public static DateTime dateTime
    {
        get
        {
            DateTime serverTime;
            return DateTime.TryParse(timeFromServer, out serverTime) ? serverTime : DateTime.Now;
        }
    }

    /// <summary>
    /// Each of these int flags in PlayerPrefs reads 0 until written.
    /// </summary>
    public static int CanPlayPvp
    {
        get { return PlayerPrefs.GetInt("CanPlayPvp", 0); }
        set { PlayerPrefs.SetInt("CanPlayPvp", value); }
    }

    public static int RequireLevelPlayPvp
    {
        get { return PlayerPrefs.GetInt("RequireLevelPlayPvp", 0); }
        set { PlayerPrefs.SetInt("RequireLevelPlayPvp", value); }
    }

    public static int RequireLevelPlay2v2
    {
        get { return PlayerPrefs.GetInt("RequireLevelPlay2v2", 0); }
        set { PlayerPrefs.SetInt("RequireLevelPlay2v2", value); }
    }

    /// <summary>
    /// Returns the local UTC offset in milliseconds for the current moment; for example, UTC+7
    /// gives 25,200,000. The value can change across daylight-saving boundaries.
    /// </summary>
    public static double LocalGMT()
    {
        return TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMilliseconds;
    }

    /// <summary>
    /// Returns a truncated integer percent: 2 wins and 1 loss gives 200 / 3 = 66, shown as 66%.
    /// With no games it gives 0% instead of dividing by zero.
    /// </summary>
    public static string GetWinrateText()
    {
        return (Win + Lose == 0 ? 0 : Win * 100 / (Win + Lose)) + "%";
    }

    /// <summary>
    /// The string properties read an empty string when the key is missing, since no default is
    /// passed.
    /// </summary>
    public static string Code
    {
        get { return PlayerPrefs.GetString("Code"); }
        set { PlayerPrefs.SetString("Code", value); }
    }

    public static string Token
    {
        get { return PlayerPrefs.GetString("Token"); }
        set { PlayerPrefs.SetString("Token", value); }
    }

    public static string deviceId
    {
        get { return PlayerPrefs.GetString("deviceId"); }
        set { PlayerPrefs.SetString("deviceId", value); }
    }

    public static string FacebookId
    {
        get { return PlayerPrefs.GetString("FacebookId"); }
        set { PlayerPrefs.SetString("FacebookId", value); }
    }

    public static string GamecenterId
    {
        get { return PlayerPrefs.GetString("GamecenterId"); }
        set { PlayerPrefs.SetString("GamecenterId", value); }
    }

    public static string Name
    {
        get { return PlayerPrefs.GetString("Name"); }
        set { PlayerPrefs.SetString("Name", value); }
    }

    public static string Country
    {
        get { return PlayerPrefs.GetString("Country"); }
        set { PlayerPrefs.SetString("Country", value); }
    }

    /// <summary>
    /// The int properties read 0 when the key is missing.
    /// </summary>
    public static int Medal
    {
        get { return PlayerPrefs.GetInt("Medal"); }
        set { PlayerPrefs.SetInt("Medal", value); }
    }

    public static int Win
    {
        get { return PlayerPrefs.GetInt("Win"); }
        set { PlayerPrefs.SetInt("Win", value); }
    }

    public static int Lose
    {
        get { return PlayerPrefs.GetInt("Lose"); }
        set { PlayerPrefs.SetInt("Lose", value); }
    }

    public static int IsSentValidateId
    {
        get { return PlayerPrefs.GetInt("IsSentValidateId"); }
        set { PlayerPrefs.SetInt("IsSentValidateId", value); }
    }

    public static int numberCantConnect
    {
        get { return PlayerPrefs.GetInt("numberCantConnect"); }
        set { PlayerPrefs.SetInt("numberCantConnect", value); }
    }

    public static string dateTimeStartCountDown
    {
        get { return PlayerPrefs.GetString("dateTimeStartCountDown"); }
        set { PlayerPrefs.SetString("dateTimeStartCountDown", value); }
    }

    /// <summary>
    /// Gold is the same stored value as CacheGame's coin total.
    /// </summary>
    public static int GetGold()
    {
        return CacheGame.GetTotalCoin();
    }

    public static void SetGold(int value, string where, string item)
    {
        CacheGame.SetTotalCoin(value);
    }

    /// <summary>
    /// Copies six profile values from the server player into PlayerPrefs; Name and the account ids
    /// are left as they were.
    /// </summary>
    public static void SetPlayerData(Player player, string token)
    {
        Token = token;
        Code = player.code;
        Medal = player.medal;
        Win = player.win;
        Lose = player.lose;
        Country = player.country;
    }

    /// <summary>
    /// The result is a 1-based position in the profile's plane arrays, or 0 when no plane has a
    /// positive level.
    /// </summary>
    public static int HighestShip(PlayerDataUtil.PlayerProfileData data)
    {
        return Highest(data.listRankPlane, data.listLevelPlane, 0);
    }

    public static int HighestWingmanLeft(PlayerDataUtil.PlayerProfileData data)
    {
        return Highest(data.listRankWingman, data.listLevelWingmanNew, 0);
    }

    /// <summary>
    /// Finds the best wingman other than the left pick, which is the second best. Returns 0 when
    /// there is no left pick or only one wingman qualifies.
    /// </summary>
    public static int HighestWingmanRight(PlayerDataUtil.PlayerProfileData data)
    {
        int left = HighestWingmanLeft(data);
        return left > 0 ? Highest(data.listRankWingman, data.listLevelWingmanNew, left) : 0;
    }

    public static int HighestWing(PlayerDataUtil.PlayerProfileData data)
    {
        return Highest(data.listRankWing, data.listLevelWing, 0);
    }

    /// <summary>
    /// listLevel must be at least as long as listRank. Example with ranks [2,3,3] and levels
    /// [5,1,4]: index 0 sets 1; index 1 wins on rank (3 &gt; 2), giving 2; index 2 ties on rank and
    /// wins on level (4 &gt; 1), giving 3. The result is 3.
    /// </summary>
    static int Highest(int[] listRank, int[] listLevel, int typeSkip)
    {
        int highest = 0;
        for (int i = 0; i < listRank.Length; i++)
        {
            // typeSkip is 1-based like the result, and entries with a level of 0 or less are never
            // chosen.
            if (i + 1 == typeSkip || listLevel[i] <= 0)
            {
                continue;
            }
            // The comparisons are strict, so a full tie on rank and level keeps the earlier entry.
            if (highest == 0 || listRank[i] > listRank[highest - 1]
                || (listRank[i] == listRank[highest - 1] && listLevel[i] > listLevel[highest - 1]))
            {
                highest = i + 1;
            }
        }
        return highest;
    }
}
