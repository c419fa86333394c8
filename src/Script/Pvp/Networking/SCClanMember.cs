/*
 * Incoming clan_member message; unlike most handlers here, it dispatches just the members list
 * under ClanMember, not the message object.
 */
using System.Collections.Generic;
using com.ootii.Messages;

namespace Mp.Pvp
{
    public class SCClanMember : OSNet.SCMessage
    {
        public List<Player> members;

        public override string GetEvent()
        {
            return "clan_member";
        }

        public override void OnData()
        {
            MessageDispatcher.SendMessage(this, nameof(EventName.Clan.ClanMember), members, 0);
        }
    }
}
