/*
 * Plain data classes that JsonFx fills from server JSON by matching public field names. Player
 * nests level, friendship, clan and 2v2 season objects, and DataSync pairs a Player with a token.
 */
using System.Collections.Generic;

namespace Mp.Pvp
{
    public class Player
    {
        public string code;
        public int medal;
        public int win;
        public int lose;
        public string country;
        public bool debug;
        public string data;
        public PlayerLevel playerLevel;
        public PlayerLevel pvp2vs2PlayerLevel;
        public PlayerLevel megaPlayerLevel;
        public FriendshipStats friendshipStats;
        public PlayerClan playerClan;
        public PvP2vs2SeasonData pvP2vs2SeasonData;
    }

    public class PlayerLevel
    {
        public int level;
        public int exp;
    }

    public class FriendshipStats
    {
        public int numFriendFb;
    }

    public class PlayerClan
    {
        public int id;
        public int type;
    }

    public class PvP2vs2SeasonData
    {
        public int season;
    }

    public class RoomInfo
    {
        public string roomId;
    }

    public class DataSync
    {
        public Player player;
        public string token;
    }

    public class Shop
    {
        public List<ShopItem> shopItems;
    }

    public class ShopItem
    {
        public int id;
        public int quantity;
    }

    /// <summary>
    /// RandomShop and ClanInfo below declare no fields, so any JSON read into them keeps no values.
    /// </summary>
    public class RandomShop
    {
    }

    public class ClanInfo
    {
    }

    public class ItemVolumeFalconMail
    {
        public int key;
        public int value;
    }

    /// <summary>
    /// SCCoopPvPTournamentInfo stores this in CachePvp.coopPvPTournamentInfo before it dispatches
    /// its event.
    /// </summary>
    public class CoopPvPTournamentInfo
    {
        public int state;
        public long startTimeRemain;
        public long endTimeRemain;
        public long timeServer;
    }
}
