/*
 * Re-broadcasts the "pvp_session_rewarded_claim" reply through MessageDispatcher under the
 * SessionRewardedClaim name, with this object as both sender and payload and a delay of 0.
 */
using com.ootii.Messages;
using I2.Loc;
using DorleNoGame.Tools;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Mp.Pvp
{
    public class SCPvPSessionRewardedClaim : OSNet.SCMessage
    {
        public SCPvPSessionRewardedClaim() { }

        public override string GetEvent()
        {
            return "pvp_session_rewarded_claim";
        }

        public override void OnData()
        {
            MessageDispatcher.SendMessage(this,nameof(EventName.PVP.SessionRewardedClaim), this, 0);
        }
    }
}
