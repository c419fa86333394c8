/*
 * Central access point for named popups. Each public method forwards a fixed popup name to the
 * serialized PopupList, so a popup is shown, hidden, queried or moved to the top purely by its
 * GameObject name. Show methods that take arguments pass them on as label text rather than using
 * them to configure the popup. Toast notifications are built separately, by instantiating a prefab
 * under this object after a delay.
 */
using System.Collections.Generic;
using UnityEngine;
using ZenveZa;

public class PopupManagerDortalor : Singleton<PopupManagerDortalor>
{
    /// <summary>
    /// The prefab must carry a NotificationText component; each toast spawns a fresh instance.
    /// </summary>
    [SerializeField] private GameObject notificationTextPrefab;
    /// <summary>
    /// Every popup name used below must match a GameObject name in this list, or Find returns null.
    /// </summary>
    [SerializeField] private PopupList popups;

    /// <summary>
    /// Maps a key to the item reward popup; it is filled once in Awake and holds null if no entry
    /// is named ItemRewardPopup.
    /// </summary>
    public Dictionary<string, GameObject> popupsDictionary;

    void Awake()
    {
        // Built in Awake, so the dictionary is null before this object's Awake runs.
        popupsDictionary = new Dictionary<string, GameObject> { { "POPUP_SHOW_ITEM_REWARD", popups.Find("ItemRewardPopup") } };
    }

    public void ShowTextNotifiToast(string textNotifi, bool clickSuccess = false, float timeShow = 1.31f, float timeDelay = 0.1f)
    {
        // Passes a callback to Delay with timeDelay (0.1 by default). The callback spawns a toast
        // under this transform and hands it the text, the click flag and the display time, which
        // is 1.31 by default.
        this.Delay(timeDelay, () =>
        {
            NotificationText notificationText = Instantiate(notificationTextPrefab, transform).GetComponent<NotificationText>();
            notificationText.ShowTextNotifiClickButton(textNotifi, clickSuccess, timeShow);
        }, true);
    }

    /// <summary>
    /// Only queries whether the purchase loading popup is active; no show or hide for it is defined
    /// in this class.
    /// </summary>
    public bool IsActivePopupLoadingPurchase() { return popups.IsActive("PopupLoadingPurchase"); }

    public bool IsActiveItemInfoPopup() { return popups.IsActive("ItemInfoPopup"); }
    public void HideItemInfoPopup() { popups.Hide("ItemInfoPopup"); }

    public void ShowItemInfoPopup(string itemInfoType, int quantity)
    {
        // Shows the info popup first, then fills its ElementItemInfo with the item type and
        // quantity.
        popups.Show("ItemInfoPopup");
        popups.Find("ItemInfoPopup").GetComponent<ElementItemInfo>().CreateItem(itemInfoType, quantity, false);
    }

    public bool IsActiveItemRewardPopup() { return popups.IsActive("ItemRewardPopup"); }
    /// <summary>
    /// Shows the reward popup; the dictionary above holds the same GameObject under
    /// POPUP_SHOW_ITEM_REWARD.
    /// </summary>
    public void ShowItemRewardPopup() { popups.Show("ItemRewardPopup"); }

    public bool IsActiveQuestOpenIAPPopup() { return popups.IsActive("QuestOpenIAPPopup"); }
    public void HideQuestOpenIAPPopup() { popups.Hide("QuestOpenIAPPopup"); }
    /// <summary>
    /// The resource type becomes label text, for example Gold or Gem.
    /// </summary>
    public void ShowQuestOpenIAPPopup(ResourceType resourceType) { popups.Show("QuestOpenIAPPopup", resourceType); }

    public bool IsActiveShopPopup() { return popups.IsActive("ShopPopup"); }
    public void ShowShopPopup() { popups.Show("ShopPopup"); }
    public void HideShopPopup() { popups.Hide("ShopPopup"); }

    public bool IsActivePopupPushInfinityPack() { return popups.IsActive("PopupPushInfinityPack"); }
    public void ShowPopupPushInfinityPack() { popups.Show("PopupPushInfinityPack"); }
    public void HidePopupPushInfinityPack() { popups.Hide("PopupPushInfinityPack"); }

    public bool IsActivePopupPushTicketLuckyPack() { return popups.IsActive("PopupPushTicketLuckyPack"); }
    public void ShowPopupPushTicketLuckyPack() { popups.Show("PopupPushTicketLuckyPack"); }
    public void HidePopupPushTicketLuckyPack() { popups.Hide("PopupPushTicketLuckyPack"); }

    public bool IsActivePopupSaleAircraft() { return popups.IsActive("PopupSaleAircraft"); }
    /// <summary>
    /// Casts aircraftType to AircraftTypeEnum, so the label reads the pack number followed by the
    /// enum member name instead of a raw integer.
    /// </summary>
    public void ShowPopupSaleAircraft(int salePack, int aircraftType) { popups.Show("PopupSaleAircraft", salePack, (AircraftTypeEnum)aircraftType); }
    public void HidePopupSaleAircraft() { popups.Hide("PopupSaleAircraft"); }

    public bool IsActivePopupSaleGoldGem() { return popups.IsActive("PopupSaleGoldGem"); }
    /// <summary>
    /// The label reads the resource, then the sale pack, separated by a space.
    /// </summary>
    public void ShowPopupSaleGoldGem(string resource, int salePack) { popups.Show("PopupSaleGoldGem", resource, salePack); }
    public void HidePopupSaleGoldGem() { popups.Hide("PopupSaleGoldGem"); }

    public bool IsActiveGiftCodePopup() { return popups.IsActive("GiftCodePopup"); }
    public void HideGiftCodePopup() { popups.Hide("GiftCodePopup"); }

    public bool IsActiveSettingPopup() { return popups.IsActive("SettingPopup"); }
    public void HideSettingPopup() { popups.Hide("SettingPopup"); }

    public bool IsActiveQAPopup() { return popups.IsActive("QAPopup"); }
    public void HideQAPopup() { popups.Hide("QAPopup"); }

    public bool IsActive3PackPopup() { return popups.IsActive("3PackPopup"); }
    public void Show3PackPopup() { popups.Show("3PackPopup"); }
    public void Hide3PackPopup() { popups.Hide("3PackPopup"); }
    /// <summary>
    /// The ChangeDepth methods move the popup to the last sibling position under its parent.
    /// </summary>
    public void ChangeDepth3PackPopup() { popups.ChangeDepth("3PackPopup"); }

    public bool IsActiveRoyaltyPopup() { return popups.IsActive("RoyaltyPopup"); }
    public void ShowRoyaltyPopup() { popups.Show("RoyaltyPopup"); }
    public void HideRoyaltyPopup() { popups.Hide("RoyaltyPopup"); }

    public bool IsActiveCardPackPopup() { return popups.IsActive("CardPackPopup"); }
    public void ShowCardPackPopup() { popups.Show("CardPackPopup"); }
    /// <summary>
    /// Shows the card pack popup and writes both numbers into its label; for example, cardPack 2
    /// and cardType 5 give "2 5".
    /// </summary>
    public void SetDataCardPackPopup(int cardPack, int cardType) { popups.Show("CardPackPopup", cardPack, cardType); }
    public void HideCardPackPopup() { popups.Hide("CardPackPopup"); }

    public bool IsActiveSelectAircraftPopup() { return popups.IsActive("SelectAircraftPopup"); }
    /// <summary>
    /// fromTry is not used; only the open-from type reaches the label.
    /// </summary>
    public void ShowSelectAircraftPopup(SelectDeviceHandler.OpenSelectFromType fromType, bool fromTry) { popups.Show("SelectAircraftPopup", fromType); }
    public void HideSelectAircraftPopup() { popups.Hide("SelectAircraftPopup"); }
    public void ChangeDepthSelectAircraftPopup() { popups.ChangeDepth("SelectAircraftPopup"); }

    public bool IsActiveSelectWingmanPopup() { return popups.IsActive("SelectWingmanPopup"); }
    /// <summary>
    /// The label reads the wingman slot, then the open-from type; fromTry is not used.
    /// </summary>
    public void ShowSelectWingmanPopup(WingmanPosType posType, SelectDeviceHandler.OpenSelectFromType fromType, bool fromTry) { popups.Show("SelectWingmanPopup", posType, fromType); }
    public void HideSelectWingmanPopup() { popups.Hide("SelectWingmanPopup"); }
    public void ChangeDepthSelectWingmanPopup() { popups.ChangeDepth("SelectWingmanPopup"); }

    public bool IsActiveSelectWingPopup() { return popups.IsActive("SelectWingPopup"); }
    public void ShowSelectWingPopup(SelectDeviceHandler.OpenSelectFromType fromType, bool fromTry) { popups.Show("SelectWingPopup", fromType); }
    public void HideSelectWingPopup() { popups.Hide("SelectWingPopup"); }

    public bool IsActiveSelectLevelPopup() { return popups.IsActive("SelectLevelPopup"); }
    public void ShowSelectLevelPopup() { popups.Show("SelectLevelPopup"); }
    public void HideSelectLevelPopup() { popups.Hide("SelectLevelPopup"); }

    public bool IsActivePromoteEventPopup() { return popups.IsActive("PromoteEventPopup"); }
    public void HidePromoteEventPopup() { popups.Hide("PromoteEventPopup"); }

    public bool IsActiveBuyEventItemPopup() { return popups.IsActive("BuyEventItemPopup"); }
    public void ShowBuyEventItemPopup() { popups.Show("BuyEventItemPopup"); }
    public void HideBuyEventItemPopup() { popups.Hide("BuyEventItemPopup"); }

    public bool IsActiveEventPopup() { return popups.IsActive("EventPopup"); }
    public void ShowEventPopup() { popups.Show("EventPopup"); }
    public void HideEventPopup() { popups.Hide("EventPopup"); }

    public bool IsActiveNotifiFinishEventPopup() { return popups.IsActive("NotifiFinishEventPopup"); }
    public void ShowNotifiFinishEventPopup() { popups.Show("NotifiFinishEventPopup"); }
    public void HideNotifiFinishEventPopup() { popups.Hide("NotifiFinishEventPopup"); }

    public bool IsActiveExitGamePopup() { return popups.IsActive("ExitGamePopup"); }
    public void ShowExitGamePopup() { popups.Show("ExitGamePopup"); }
    public void HideExitGamePopup() { popups.Hide("ExitGamePopup"); }

    /// <summary>
    /// The rate popup has a show and a depth change but no hide or state query in this class.
    /// </summary>
    public void ShowRatePopup() { popups.Show("RatePopup"); }
    public void ChangeDepthRatePopup() { popups.ChangeDepth("RatePopup"); }
}
