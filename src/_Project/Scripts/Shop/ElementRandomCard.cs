/*
 * Shows one card offer in the random card shop and runs its purchase. CreateItem stores the id,
 * name, final quantity, price and sold-out state, and fills the sprite, labels and buttons.
 * OnClickBtnBuy checks the connection, the sold-out state and the gem balance, then sends a buy
 * request by id. Every enabled card listens for the buy response, so each card filters by item id.
 * On success the card shows the reward popup, gives the items, deducts the gems and switches to
 * the disabled button.
 */
using UnityEngine;

public class ElementRandomCard : MonoBehaviour  
{ 
    [SerializeField]
    UISprite sItem;
    [SerializeField]
    UILabel lQuantity;
    [SerializeField]
    UILabel lQuantitySale;
    [SerializeField]
    UILabel lPrice;
    [SerializeField]
    GameObject enableBtnBuy;
    [SerializeField]
    GameObject disableBtnBuy;
    [SerializeField]
    GameObject saleObjects;
    
    int id;
    string itemName;
    int finalQuantity;
    int price;
    bool soldOut;

    void OnEnable()
    {
        com.ootii.Messages.MessageDispatcher.AddListener(EventName.RandomShop.RandomShopBuyItem.ToString(), OnRandomShopBuyItem, true);  
    }

    void OnDisable()
    {
        com.ootii.Messages.MessageDispatcher.RemoveListener(EventName.RandomShop.RandomShopBuyItem.ToString(), OnRandomShopBuyItem, true);
    }

    void OnRandomShopBuyItem(com.ootii.Messages.IMessage rMessage)
    {
        Mp.Pvp.SCRandomShopBuyItem rMess = rMessage.Data as Mp.Pvp.SCRandomShopBuyItem; 
        // All enabled cards get every buy response, so a card ignores responses for other ids.
        if (rMess.itemId != id)
        {
            return;
        }

        switch (rMess.status)
        {
            case 0:
                // The popup is shown first so it is in popupsDictionary before its component is
                // looked up.
                PopupManagerDortalor.Instance.ShowItemRewardPopup();
                PopupItemReward popupItemReward = PopupManagerDortalor.Instance.popupsDictionary["POPUP_SHOW_ITEM_REWARD"].GetComponent<PopupItemReward>();
                popupItemReward.ShowListItem(1);
                GameContext.AddGiftToPlayer(itemName, finalQuantity, true, "RandomCardShop", sItem.spriteName);
                // ShowOneItem reads the type and count that AddGiftToPlayer just put in
                // GameContext, so the order of these calls matters.
                popupItemReward.ShowOneItem(1, GameContext.typeItemPopupItemReward, GameContext.numItemPopupItemReward);

                // A negative amount deducts the price on the client after the server confirms the
                // buy.
                PanelCoinGem.Instance.AddGemTop(-price, "RandomCardShop", sItem.spriteName);
                enableBtnBuy.SetActive(false);
                disableBtnBuy.SetActive(true);
                break;

            case 3:
                // Status 3 and status 4 map to fixed localized toasts; any other nonzero status
                // shows the server's message.
                PopupManagerDortalor.Instance.ShowTextNotifiToast(I2.Loc.ScriptLocalization.msg_item_not_in_shop);
                break; 

            case 4:
                PopupManagerDortalor.Instance.ShowTextNotifiToast(I2.Loc.ScriptLocalization.msg_item_sold_out);
                break;

            default:
                PopupManagerDortalor.Instance.ShowTextNotifiToast(rMess.message);
                break;
        }
    }

    public void CreateItem(int id, string name, int quantity, int price, int extraAmount, bool sale, bool soldOut)
    {
        this.id = id;
        itemName = name;
        // With quantity 10, extra 5 and sale set, finalQuantity is 15, lQuantity shows "+10" and
        // lQuantitySale shows "15". Without sale, extra is ignored.
        finalQuantity = sale ? quantity + extraAmount : quantity;
        this.price = price;
        this.soldOut = soldOut;
        // The sprite name comes from the id, so id 7 uses "Card_7".
        sItem.spriteName = "Card_" + this.id.ToString();
        lQuantity.text = "+" + quantity.ToString();
        lQuantitySale.text = finalQuantity.ToString();
        lPrice.text = this.price.ToString();
        enableBtnBuy.SetActive(!this.soldOut);
        disableBtnBuy.SetActive(this.soldOut);
        saleObjects.SetActive(sale);
    }

    public void OnClickBtnBuy()
    {
        TCore.SoundManager.PlayClickButton();
        if (!OSNet.NetManager.Instance.IsOnline())
        {
            DorleNoGame.Tools.PersistentSingleton<PopupManager>.Instance.ShowToast(I2.Loc.ScriptLocalization.notifi_pvp_disconnect_server);
            return;
        }
        if(soldOut)
        {
            PopupManagerDortalor.Instance.ShowTextNotifiToast(I2.Loc.ScriptLocalization.msg_item_sold_out);
            return;
        }
        // The gem check happens before any request. A short balance opens the gem purchase prompt,
        // and no request is sent when PanelCoinGem has no instance.
        if (CacheGame.GetTotalGem() >= price)
        {
            if (PanelCoinGem.Instance != null)
            {
                new Mp.Pvp.CSRandomShopBuyItem(id).Send(false);
            }
        }
        else
        { 
            PopupManagerDortalor.Instance.ShowQuestOpenIAPPopup(ResourceType.Gem);
        }
    }
}
