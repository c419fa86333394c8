/*
 * Relays a "random_shop_reset" reply and its RandomShop to RandomShopReset listeners through
 * MessageDispatcher for every status, including NOT_ENOUGH_RESET_QUOTA.
 */
using com.ootii.Messages;
using DorleNoGame.Tools;
using UnityEngine;

namespace Mp.Pvp
{
    public class SCRandomShopReset : OSNet.SCMessage
    {
        public const int NOT_ENOUGH_RESET_QUOTA = 3;
        public RandomShop shop;
        
        public SCRandomShopReset()
        {
        }
        
        public override string GetEvent()
        {
            return "random_shop_reset";
        }
        
        public override void OnData()
        {
            MessageDispatcher.SendMessage(this,nameof(EventName.RandomShop.RandomShopReset), this, 0);
        }
    }
}
