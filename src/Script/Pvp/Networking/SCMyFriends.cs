/*
 * Incoming my_friends reply with a total and a Player list, dispatched whole as LoadedListFriends;
 * it shares its event name with CSMyFriends.
 */
using System.Collections.Generic;
using com.ootii.Messages;

namespace Mp.Pvp
{
    public class SCMyFriends : OSNet.SCMessage
    {
        public int total;
        public List<Player> friends;

        public override string GetEvent()
        {
            return "my_friends";
        }

        public override void OnData()
        {
            MessageDispatcher.SendMessage(this, nameof(EventName.LoadProfile.LoadedListFriends), this, 0);
        }
    }
}
