/*
 * Relays a "random_shop_buy_item" reply, with the bought itemId and the updated RandomShop, to
 * RandomShopBuyItem listeners. It dispatches whatever the status is, so ITEM_NOT_IN_SHOP and
 * ITEM_SOLD_OUT replies reach the listeners too.
 */
using com.ootii.Messages;
using DorleNoGame.Tools;
using UnityEngine;

namespace Mp.Pvp
{
    public class SCRandomShopBuyItem : OSNet.SCMessage
    {
        public const int ITEM_NOT_IN_SHOP = 3; 
        public const int ITEM_SOLD_OUT = 4; 
        public int itemId; 
        public RandomShop randomShop;
        
        public SCRandomShopBuyItem()
        {
        }
        
        public override string GetEvent()
        {
            return "random_shop_buy_item";
        }
        
        public override void OnData()
        {
            MessageDispatcher.SendMessage(this,nameof(EventName.RandomShop.RandomShopBuyItem), this, 0);
        }
    }
}
