/*
 * Copies the player record from "update_player" into CachePvp, then dispatches UpdatePlayerInfo
 * once every field has been written. player must be non-null.
 */
using UnityEngine;
using com.ootii.Messages;
using DorleNoGame.Tools;

namespace Mp.Pvp
{
    public class SCUpdatePlayer : OSNet.SCMessage
    {
        public Player player;

        public SCUpdatePlayer()
        {
        }

        public override string GetEvent()
        {
            return "update_player";
        }

        public override void OnData()
        {
            Debug.Log("SCUpdatePlayer: " + message);
            
            CachePvp.Medal = player.medal;
            CachePvp.Win = player.win;
            CachePvp.Lose = player.lose;
            CachePvp.Country = player.country;
            // A code shorter than 3 characters leaves the cached code unchanged. For example, "ab"
            // is ignored and "abc" is stored.
            if (player.code.Length >= 3)
            {
                CachePvp.Code = player.code;
            }
            CachePvp.PlayerLevel = player.playerLevel;
            // FriendshipStats and PlayerClan are overwritten even with null. The 2vs2 level and
            // the season data, by contrast, keep their old values when the reply holds null.
            if (player.pvp2vs2PlayerLevel != null)
            {
                CachePvp.PlayerLevel2vs2 = player.pvp2vs2PlayerLevel;
            }
            CachePvp.FriendshipStats = player.friendshipStats;
            if (player.friendshipStats != null)
            {
                CachePvp.CountFriendsZaltebex = player.friendshipStats.numFriendFb;
            }
            CachePvp.PlayerClan = player.playerClan;

            if (player.pvP2vs2SeasonData != null)
            {
                CachePvp.PvP2vs2SeasonData = player.pvP2vs2SeasonData;
            }
            CachePvp.MegaPlayerLevel = player.megaPlayerLevel;
            
            // A missing clan is stored as -1; otherwise the clan's type is stored.
            if (player.playerClan == null)
            {
                CachePvp.TypeMemberClan = -1;
            }
            else
            {
                CachePvp.TypeMemberClan = player.playerClan.type;
            }

            Debug.Log("COUNTRY: " + player.country);
            
            MessageDispatcher.SendMessage(nameof(EventName.ChangeProperties.UpdatePlayerInfo));
        }
    }
}
