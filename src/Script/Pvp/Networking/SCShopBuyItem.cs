/*
 * Handles a "shop_buy_item" reply. On status 0 it replaces the cached shop item list with the
 * returned one, finds the entry whose id equals itemId and shows a claim popup for that entry's
 * quantity. The popup item key is chosen from the id range. The MessageDispatcher event is then
 * sent for every status, so listeners also receive NOT_ENOUGH_MEDAL, ITEM_NOT_IN_SHOP and
 * ITEM_SOLD_OUT replies.
 */
using System.Collections.Generic;
using com.ootii.Messages;
using DorleNoGame.Tools;
using UnityEngine;

namespace Mp.Pvp
{
    public class SCShopBuyItem : OSNet.SCMessage
    {
		public const int NOT_ENOUGH_MEDAL = 2;
		public const int ITEM_NOT_IN_SHOP = 3;
		public const int ITEM_SOLD_OUT = 4;
		public int itemId;
		public Shop shop;
        public SCShopBuyItem()
        {
        }

        public override string GetEvent()
        {
            return "shop_buy_item";
        }

        public override void OnData()
        {
			if (status == 0)
			{
                // On success shop must be non-null, because its shopItems list is read here.
                CachePvp.listShopItem = shop.shopItems;

                for (int i = 0; i < CachePvp.listShopItem.Count; i++)
                {
                    if (CachePvp.listShopItem[i].id == itemId)
                    {
                        // Ranges are tested in order: ids up to 5 use key 31, 6 to 10 use key 29,
                        // and 11 to 15 use key 30. For example, itemId 7 with quantity 50 shows
                        // one item with key 29 and value 50. Ids above 15 show no popup.
                        if (itemId <= 5)
                        {
                            var listItem = new List<ItemVolumeFalconMail>();
                            var item = new ItemVolumeFalconMail();
                            item.key = 31;
                            item.value = CachePvp.listShopItem[i].quantity;
                            listItem.Add(item);
                            PersistentSingleton<PopupManager>.Instance.ShowClaimPopup(listItem, "clan_shop_buy_item", false, false);
                        }else if (itemId <= 10)
                        {
                            var listItem = new List<ItemVolumeFalconMail>();
                            var item = new ItemVolumeFalconMail();
                            item.key = 29;
                            item.value = CachePvp.listShopItem[i].quantity;
                            listItem.Add(item);
                            PersistentSingleton<PopupManager>.Instance.ShowClaimPopup(listItem, "clan_shop_buy_item", false, false);
                        }else if (itemId <= 15)
                        {
                            var listItem = new List<ItemVolumeFalconMail>();
                            var item = new ItemVolumeFalconMail();
                            item.key = 30;
                            item.value = CachePvp.listShopItem[i].quantity;
                            listItem.Add(item);
                            PersistentSingleton<PopupManager>.Instance.ShowClaimPopup(listItem, "clan_shop_buy_item", false, false);
                        }
                        // The loop stops at the first matching id. If no entry matches, no popup
                        // is shown, but the event below is still sent.
                        break;
                    }
                }
            }
            MessageDispatcher.SendMessage(this,nameof(EventName.Shop.ShopBuyItem), this, 0);
        }
    }
}
