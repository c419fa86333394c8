/*
 * On status 0, stores the returned shop items in CachePvp.listShopItem. It then relays the
 * "shop_reset" reply to ShopReset listeners for every status, including NOT_ENOUGH_MEDAL and
 * NOT_ENOUGH_RESET_QUOTA.
 */
using com.ootii.Messages;
using DorleNoGame.Tools;
using UnityEngine;

namespace Mp.Pvp
{
    public class SCShopReset : OSNet.SCMessage
    {
		public const int NOT_ENOUGH_MEDAL = 2;
		public const int NOT_ENOUGH_RESET_QUOTA = 3;
		public Shop shop;

        public SCShopReset()
        {
        }

        public override string GetEvent()
        {
            return "shop_reset";
        }

        public override void OnData()
        {
			if (status == 0)
			{
                CachePvp.listShopItem = shop.shopItems;
            }
            MessageDispatcher.SendMessage(this,nameof(EventName.Shop.ShopReset), this, 0);
        }
    }
}
