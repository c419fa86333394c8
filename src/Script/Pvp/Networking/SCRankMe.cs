/*
 * Declares the "my ranking" message, whose event name contains a space, with type and ranking
 * fields. OnData only logs its class name.
 */
using com.ootii.Messages;
using I2.Loc;
using UnityEngine;

namespace Mp.Pvp
{
    public class SCRankMe : OSNet.SCMessage
    {
        public int type;
        public int ranking;

        public SCRankMe()
        {
        }

        public override string GetEvent()
        {
            return "my ranking";
        }

        public override void OnData()
        {   
            Debug.Log("SCRankMe");
        }

        
    }
}
