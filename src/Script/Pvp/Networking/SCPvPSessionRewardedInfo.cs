/*
 * Re-broadcasts the "pvp_session_rewarded_info" reply as the SessionRewardedInfo event, with the
 * gold, gem and card counts on this object as payload. It writes no cache itself.
 */
using com.ootii.Messages;
using I2.Loc;
using DorleNoGame.Tools;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Mp.Pvp
{
    public class SCPvPSessionRewardedInfo : OSNet.SCMessage
    {
        public int gold;
        public int gem;
        public int card;
        public SCPvPSessionRewardedInfo() { }

        public override string GetEvent()
        {
            return "pvp_session_rewarded_info";
        }

        public override void OnData()
        {
            MessageDispatcher.SendMessage(this,nameof(EventName.PVP.SessionRewardedInfo), this, 0);
        }
    }
}
