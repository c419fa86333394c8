/*
 * Relays a "request_friend" reply to RequestFriend listeners through MessageDispatcher. The reply
 * carries its type, its code and any status, such as ERROR_CODE_WAS_FRIEND,
 * ERROR_CODE_DUPLICATE_REQUEST or BE_FRIEND.
 */
using com.ootii.Messages;
using DorleNoGame.Tools;
using UnityEngine;
namespace Mp.Pvp
{
    public class SCRequestFriend : OSNet.SCMessage
    {
		public const int ERROR_CODE_WAS_FRIEND = 21;
		public const int ERROR_CODE_DUPLICATE_REQUEST = 22;
		public const int BE_FRIEND = 23;

		public int type;
		public string code;
        public SCRequestFriend()
        {
        }

        public override string GetEvent()
        {
            return "request_friend";
        }

        public override void OnData()
        {
            MessageDispatcher.SendMessage(this,nameof(EventName.LoadProfile.RequestFriend), this, 0);
        }
    }
}
