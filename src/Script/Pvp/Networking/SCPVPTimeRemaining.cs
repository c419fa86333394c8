/*
 * Passes the amount from a "pvp_time_remaining" message to InGamePvP.SetTimeRemaining while an
 * InGamePvP instance exists, and otherwise discards it.
 */
using ZenveZa;
using UnityEngine;

namespace Mp.Pvp
{
    public class SCPVPTimeRemaining : OSNet.SCMessage
    {
        public int amount;

        public SCPVPTimeRemaining() { }

        public override string GetEvent()
        {
            return "pvp_time_remaining";
        }

        public override void OnData()
        {
            // Unity's object truth test also treats a destroyed instance as absent.
            if (InGamePvP.Instance)
            {
                InGamePvP.Instance.SetTimeRemaining(amount);
            }
         
        }
    }
}
