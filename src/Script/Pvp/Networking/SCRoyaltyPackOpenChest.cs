/*
 * Relays the field-less "royalty_pack_open_chest" reply, along with its inherited status, to
 * RoyaltyPackOpenChest listeners through MessageDispatcher.
 */
namespace Mp.Pvp
{
    using DorleNoGame.Tools;
    using UnityEngine;
    using com.ootii.Messages;

    public class SCRoyaltyPackOpenChest : OSNet.SCMessage
    {
        public SCRoyaltyPackOpenChest()
        {
        }
        
        public override string GetEvent()
        {
            return "royalty_pack_open_chest";
        }
        
        public override void OnData()
        {
            MessageDispatcher.SendMessage(this,nameof(EventName.RoyaltyPack.RoyaltyPackOpenChest), this, 0);
        }
    }
}
