/*
 * Incoming royalty_pack_info with a type and a RoyaltyPackData; the whole message is dispatched as
 * GetRoyaltyPackInfo.
 */
using com.ootii.Messages;

namespace Mp.Pvp
{
    public class SCGetRoyaltyPackInfo : OSNet.SCMessage
    {
        public int type;
        public RoyaltyPackData data;

        public override string GetEvent()
        {
            return "royalty_pack_info";
        }

        public override void OnData()
        {
            MessageDispatcher.SendMessage(this, nameof(EventName.RoyaltyPack.GetRoyaltyPackInfo), this, 0);
        }
    }
}
