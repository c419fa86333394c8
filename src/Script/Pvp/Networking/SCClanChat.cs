/*
 * Incoming clan_chat message; OnData dispatches the whole message, with its chats list, under the
 * name LoadedChat, since nameof keeps only the last identifier.
 */
using System.Collections.Generic;
using com.ootii.Messages;

namespace Mp.Pvp
{
    public class SCClanChat : OSNet.SCMessage
    {
        public List<Chat> chats;

        public override string GetEvent()
        {
            return "clan_chat";
        }

        public override void OnData()
        {
            MessageDispatcher.SendMessage(this, nameof(EventName.Clan.LoadedChat), this, 0);
        }
    }
}
