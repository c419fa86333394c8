/*
 * Relays an "unfriend" reply and its code to Unfriend listeners through MessageDispatcher, for any
 * status.
 */
using com.ootii.Messages;
using DorleNoGame.Tools;
using UnityEngine;
namespace Mp.Pvp
{
    public class SCUnFriend : OSNet.SCMessage
    {
		public string code;
        public SCUnFriend()
        {
        }

        public override string GetEvent()
        {
            return "unfriend";
        }

        public override void OnData()
        {
            MessageDispatcher.SendMessage(this,nameof(EventName.LoadProfile.Unfriend), this, 0);
        }
    }
}
