/*
 * Defines the data shapes used by clan tournament replies. Chest holds a name and glory, gold, gem
 * and universal card amounts. The clan achievement items hold id, current, max and glory point
 * values. The PvP-win achievement holds counts plus completed and rewards lists. SCTournamentInfo
 * carries the remaining time, the end and reward flags, achievements, chests and clan info, and
 * relays itself to TournamentInfo listeners. It names status 10 CLAN_NOT_EXIST.
 */
using System.Collections.Generic;
using com.ootii.Messages;
using DorleNoGame.Tools;
using UnityEngine;

public class Chest
{
    public string name;
    public int glory;
    public int gold;
    public int gem;
    public int universalCard;

    public Chest() { }
}

public class ClanAchievement
{
    public List<ClanAchievementItem> items;
    public ClanAchievement() { }
}

public class ClanAchievementItem
{
    public int id;
    public int max;
    public int current;
    public int gloryPoint;

    public ClanAchievementItem() { }
}

public class TournamentAchievementPvPWin 
{
    public int win;
    public int maxWin;
    public int current;
    public List<int> completed;
    public List<int> rewards;

    public TournamentAchievementPvPWin()
    {
        
    }
}
namespace Mp.Pvp
{
    public class SCTournamentInfo : OSNet.SCMessage
    {
        public const int CLAN_NOT_EXIST = 10;

        public long remainTime;
        public bool endTournament;
        public bool rewarded;
        public bool canReward;
        public ClanAchievement achievement;
        public List<Chest> chests;
        public ClanInfo clanInfo;
        public Chest chest;
        public SCTournamentInfo()
        {
        }

        public override string GetEvent()
        {
            return "clan_tournament_info";
        }

        public override void OnData()
        {
            MessageDispatcher.SendMessage(this,nameof(EventName.GloryChest.TournamentInfo), this, 0);
        }
    }
}
