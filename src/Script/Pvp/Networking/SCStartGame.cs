/*
 * Starts a PvP match from "start_game". The PvP bet is taken from gold and logged as gold out, the
 * play time and room info are cached, and then StartGamePVP is dispatched.
 */
using UnityEngine;
using com.ootii.Messages;
using DorleNoGame.Tools;
using ZenveZa;

namespace Mp.Pvp
{
    public class SCStartGame : OSNet.SCMessage
    {
        public string roomId;
        public int playTime;
        public RoomInfo info;

        public SCStartGame()
        {
        }

        public override string GetEvent()
        {
            return "start_game";
        }

        public override void OnData()
        {
            Debug.Log("SCStartGame");

            // The bet is read once for the deduction and again for the log. For example, gold 1000
            // with a bet of 200 leaves 800 and logs 200. The success path of SCPvPConfirm sets
            // this bet to 0.
            CachePvp.SetGold(CachePvp.GetGold() - ZaltebexCacheGame.GetBettingAmountPvP(), "PvP", "unknown");
            FirebaseLogSpaceWar.LogGoldOut(ZaltebexCacheGame.GetBettingAmountPvP(), "PvP", "");
            
            CachePvp.PlayTime = playTime;
            CachePvp.RoomInfo = info;
            
            MessageDispatcher.SendMessage(nameof(EventName.PVP.StartGamePVP));
        }
    }
}
