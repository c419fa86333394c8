/*
 * Exercises the shop, royalty, VIP and lucky-box screens on Home against the fake server and
 * InAppPurchasing. The constructor resets static shop and VIP state, marks the client connected
 * and turns off the daily-login and finish-event popups before opening Home, so each test starts
 * alike. Purchases take two steps: a button click starts one and InAppPurchasing.CompletePurchase
 * finishes it, and the tests expect rewards only at the second step. Server-backed items are
 * checked through the requests the client sends and the state left after scripted replies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EasyMobile;
using Mp.Pvp;
using UnityEngine;
using Xunit;

public class ShopTests : ServerTest
{
    public ShopTests()
    {
        CachePvp.serverX2PurchaseGold = 0;
        CachePvp.listPromotionsGold = null;
        CachePvp.listOrdersGold = new List<int> { 1, 2, 3, 4, 5, 6 };
        CachePvp.sCClientConfig = new SCClientConfig();
        CachePvp.myVip = 0;
        CachePvp.myVipPoint = 0;
        CachePvp.isConnectServer = true;
        GameContext.showPopupDailyLogin = false;
        GameContext.showPopupNotifiFinishEvent = false;
        OpenHome();
    }

    /// <summary>
    /// Opens the shop popup before resolving the path, so the child exists under
    /// PopupManagerDortalor's ShopPopup.
    /// </summary>
    static GameObject Shop(string path)
    {
        PopupManagerDortalor.Instance.ShowShopPopup();
        return Dortalor("ShopPopup/" + path);
    }

    [Fact]
    public void GoldPackIsGrantedOnlyForACompletedPurchaseDoubledInTheServerSale()
    {
        PopupIAP popupIAP = Shop("IapGold").GetComponent<PopupIAP>();
        PopupShop.Instance.ShowPanelInShop(TypePanelShowInShop.IapGold);
        // One tick lets the gold panel fill its price labels.
        EngineLoop.Tick(EngineLoop.FrameTime);
        Assert.Equal("$4.99", popupIAP.lPrice_Inapp5Usd.text);

        // Clicking only starts the purchase; coins stay at 0 until it completes.
        popupIAP.Btn_InApp_5USD();
        Assert.Equal(0, CacheGame.GetTotalCoin());
        InAppPurchasing.CompletePurchase("inapp_gold_5usd");
        Assert.Equal(55000, CacheGame.GetTotalCoin());
        Assert.Equal(1, CacheGame.GetInappGoldOneTime(2));

        // With the server sale on, the same pack pays double: 165000 - 55000 = 110000 = 2 × 55000.
        CachePvp.serverX2PurchaseGold = 1;
        popupIAP.SetSalePackStart();
        popupIAP.Btn_InApp_5USD();
        InAppPurchasing.CompletePurchase("inapp_gold_5usd");
        Assert.Equal(165000, CacheGame.GetTotalCoin());

        // The infinity pack adds 10000 coins and hides its own offer afterward.
        popupIAP.Btn_InApp_InfinityPack();
        InAppPurchasing.CompletePurchase("inapp_gold_infinitypack_new");
        Assert.Equal(175000, CacheGame.GetTotalCoin());
        Assert.False(popupIAP.objInfinityPack.activeSelf);
        // Completing a product whose purchase was never started throws.
        Assert.Throws<InvalidOperationException>(() => InAppPurchasing.CompletePurchase("inapp_100usd"));
    }

    [Fact]
    public void CardComboIsGrantedOnceAndThenHidden()
    {
        PopupIAPCard popupIAPCard = Shop("IapGem/IapCard").GetComponent<PopupIAPCard>();
        PopupShop.Instance.ShowPanelInShop(TypePanelShowInShop.IapGem);

        // The combo grants StarBomb cards, gems and coins together, then hides itself and is
        // recorded as bought once.
        popupIAPCard.Btn_InApp_50USD();
        Assert.Equal(0, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.StarBomb));
        InAppPurchasing.CompletePurchase("inapp_event_black_50usd");
        Assert.Equal(320, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.StarBomb));
        Assert.Equal(500, CacheGame.GetTotalGem());
        Assert.Equal(120000, CacheGame.GetTotalCoin());
        Assert.False(popupIAPCard.standardComboObj.activeSelf);
        Assert.Equal(1, CacheGame.ValueBuyedStandardCombo);
    }

    [Fact]
    public void RoyaltyShowsThePricesRefusesUnpaidAndRewardsACompletedPurchase()
    {
        PopupManagerDortalor.Instance.ShowRoyaltyPopup();
        EngineLoop.Tick(EngineLoop.FrameTime);
        Assert.Equal("$2.99", Dortalor("RoyaltyPopup/7DaysTrialPrice").GetComponent<UILabel>().text);
        Assert.Equal("$24.99", Dortalor("RoyaltyPopup/90DaysPrice").GetComponent<UILabel>().text);
        Assert.True(Dortalor("RoyaltyPopup/btn7DaysTrial").activeSelf);

        PopupRoyalty royalty = Dortalor("RoyaltyPopup").GetComponent<PopupRoyalty>();
        // Clicking does not subscribe; only completion sets the flag and grants the coins and
        // gems.
        royalty.OnClickBtn7DaysTrial();
        Assert.False(HomeInitData.isRoyalPackSubscribed);
        InAppPurchasing.CompletePurchase("royalty_membership_7_days");
        Assert.True(HomeInitData.isRoyalPackSubscribed);
        Assert.Equal(1000, CacheGame.GetTotalCoin());
        Assert.Equal(40, CacheGame.GetTotalGem());
        Assert.Equal(1, ZaltebexCacheGame.GetIsRoyalPackSubscribedBefore());
    }

    [Fact]
    public void ServerRoyaltyReplySetsTheRoyalPackAndFreesTheGoldChest()
    {
        // Waits for the client's own type 1 request before replying.
        Until(() => server.Received.Any(message => message.Key == "royalty_pack_info" && (int)message.Value["type"] == 1));
        // A reply with data.status 0 marks the pack bought; the same reply without data clears it.
        server.Send("royalty_pack_info", new { type = 1, status = 0, data = new { status = 0 } });
        Until(() => ZaltebexCacheGame.IsAlreadyBuyRoyalPack());

        server.Send("royalty_pack_info", new { type = 1, status = 0 });
        Until(() => !ZaltebexCacheGame.IsAlreadyBuyRoyalPack());

        PopupLuckyBox luckyBox = SceneObjects.Find("PopupLuckyBox").GetComponent<PopupLuckyBox>();
        // A type 2 reply with goldenChest false frees the gold chest: the lucky box shows Free
        // instead of Price, and the pack is marked bought again.
        server.Send("royalty_pack_info", new { type = 2, status = 0, data = new { status = 0, goldenChest = false } });
        Until(() => luckyBox.hasFreeGoldChest);
        Assert.True(SceneObjects.Find("RoyaltyLuckyBoxFree").transform.Find("Free").gameObject.activeSelf);
        Assert.False(SceneObjects.Find("RoyaltyLuckyBoxFree").transform.Find("Price").gameObject.activeSelf);
        Assert.True(ZaltebexCacheGame.IsAlreadyBuyRoyalPack());
    }

    [Fact]
    public void SettingsHideTheRestoreButtonAndTheStoreStartsOnce()
    {
        // Activating the settings popup by hand shows the normal layout without the restore
        // button.
        Dortalor("SettingPopup").SetActive(true);
        Assert.False(Dortalor("SettingPopup/BtnRestorePurchase").activeSelf);
        Assert.False(Dortalor("SettingPopup/ChinaBackground").activeSelf);
        Assert.True(Dortalor("SettingPopup/NormalBackground").activeSelf);

        List<string> log = new List<string>();
        Application.logMessageReceived += (condition, stackTrace, type) => log.Add(condition);
        // Adding InitEasyMobile while the runtime is already initialized must not log the
        // initialization line again.
        new GameObject("StoreStart").AddComponent<InitEasyMobile>();
        Assert.True(RuntimeManager.IsInitialized());
        Assert.DoesNotContain("EasyMobile runtime initialized", log);
    }

    [Fact]
    public void VipPanelShowsThePointsToTheNextLevel()
    {
        GameObject vip = Shop("PanelVipInShop");
        Assert.True(vip.transform.Find("NotVip").gameObject.activeSelf);

        // VIP 1 with 200 points: the next level needs 500, so 300 remain and the bar fills 200 /
        // 500 = 0.4.
        CachePvp.myVip = 1;
        CachePvp.myVipPoint = 200;
        // Deactivating and reactivating fires OnEnable, which is expected to redraw the panel from
        // the new values.
        vip.SetActive(false);
        vip.SetActive(true);
        Assert.Equal("[ffff00]300[-] more points to VIP [ffff00]2[-]", vip.transform.Find("MorePoints").GetComponent<UILabel>().text);
        Assert.Equal("200/500", vip.transform.Find("ProgressBar").GetComponent<UILabel>().text);
        Assert.Equal(0.4f, vip.transform.Find("Progress/ProgressBar").GetComponent<UISprite>().fillAmount);
    }

    [Fact]
    public void RandomCardSlotOffersGemsWhenShortAndGrantsTheCardTheServerAccepts()
    {
        ElementRandomCard slot = Shop("RandomCardShop/Card1").GetComponent<ElementRandomCard>();
        slot.CreateItem(3, "card_StarBomb", 10, 50, 5, true, false);
        // 20 gems is too few, so buying opens the gem purchase prompt instead of sending a
        // request.
        CacheGame.SetTotalGem(20);
        slot.OnClickBtnBuy();
        Assert.True(Dortalor("QuestOpenIAPPopup").activeSelf);
        Assert.Equal("Gem", Dortalor("QuestOpenIAPPopup").GetComponent<UILabel>().text);

        // With 100 gems the request goes out; the accepted reply leaves 15 StarBomb cards, takes
        // 50 gems and disables the buy button.
        CacheGame.SetTotalGem(100);
        slot.OnClickBtnBuy();
        Assert.Equal(3, (int)Sent("random_shop_buy_item")["itemId"]);
        server.Send("random_shop_buy_item", new { status = 0, itemId = 3 });
        Until(() => Dortalor("ItemRewardPopup").activeSelf);
        Assert.Equal(15, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.StarBomb));
        Assert.Equal(50, CacheGame.GetTotalGem());
        Assert.Equal("15", Dortalor("ItemRewardPopup/Item1/Quantity").GetComponent<UILabel>().text);
        Assert.False(slot.transform.Find("enableBtnBuy").gameObject.activeSelf);
    }

    [Fact]
    public void LuckyBoxTakesTheGoldAndGrantsRolledRewards()
    {
        PopupLuckyBox luckyBox = SceneObjects.Find("PopupLuckyBox").GetComponent<PopupLuckyBox>();
        luckyBox.ShowPopup();
        // With no coins the small gold box only opens the purchase prompt.
        luckyBox.OnClickBtnSmallGold();
        Assert.True(Dortalor("QuestOpenIAPPopup").activeSelf);

        CacheGame.SetTotalCoin(10000);
        // Seeding with 3 reproduces the box's draw, and the expected reward is the first sheet row
        // whose total_percent reaches the roll; reseeding before the click gives the box the same
        // roll.
        UnityEngine.Random.InitState(3);
        float roll = UnityEngine.Random.Range(0f, 100f);
        LuckyBoxGoldSheet expected = LuckyBoxGoldSheet.GetDictionary().Values.First(row => roll <= row.total_percent);
        UnityEngine.Random.InitState(3);
        luckyBox.OnClickBtnSmallGold();
        Transform panel = SceneObjects.Find("PanelReward").transform;
        Assert.Equal(HangarValue.ItemSpriteName[expected.name], panel.Find("Inside/Item/Icon").GetComponent<UISprite>().spriteName);
        // The small box takes all 10000 coins, so the total equals the reward amount only when the
        // reward is gold, and 0 otherwise.
        Assert.Equal(expected.name == "gold" ? expected.amount : 0, CacheGame.GetTotalCoin());

        panel.GetComponent<PanelReward>().OnClickBtnConfirm();
        // 90000 coins pays for the ten-draw box, which fills all ten item icons and sends
        // open_lucky_box_gold_x10.
        CacheGame.SetTotalCoin(90000);
        luckyBox.OnclickBtnBigGold();
        Assert.Equal(10, Enumerable.Range(1, 10).Count(i => panel.Find("Inside/ListItem/Item" + i + "/Icon").GetComponent<UISprite>().spriteName != ""));
        Sent("open_lucky_box_gold_x10");

        // The info panel has one element per gold sheet row, and the first shows its quantity with
        // a thousands separator.
        luckyBox.ShowGoldPanelRewardsInfo();
        Transform elements = SceneObjects.Find("Elements").transform;
        Assert.Equal(LuckyBoxGoldSheet.GetDictionary().Count, elements.childCount);
        Assert.Equal("5,000", elements.GetChild(0).Find("Quantity").GetComponent<UILabel>().text);
    }

    [Fact]
    public void LuckyBoxCellAndWheelSlotShowTheirItem()
    {
        LuckyBoxItem cell = SceneObjects.Find("PopupLuckyWheel").transform.Find("LuckyBoxCell").GetComponent<LuckyBoxItem>();
        cell.CreateItem("gem", 30, true);
        Assert.Equal("icon_gem", cell.transform.Find("Icon").GetComponent<UISprite>().spriteName);
        Assert.Equal("30", cell.transform.Find("Amount").GetComponent<UILabel>().text);

        LuckyWheelElement slot = SceneObjects.Find("PopupLuckyWheel").transform.Find("WheelSlot").GetComponent<LuckyWheelElement>();
        // SetType renames the slot's GameObject, and SetNumber adds thousands separators; a
        // negative number, here -1, hides the label.
        slot.SetType("gold");
        slot.SetSprite(HangarValue.ItemSpriteName["gold"]);
        slot.SetNumber(12000);
        Assert.Equal("gold", slot.gameObject.name);
        Assert.Equal("12,000", slot.transform.Find("Number").GetComponent<UILabel>().text);
        slot.SetNumber(-1);
        Assert.False(slot.transform.Find("Number").gameObject.activeSelf);
    }
}
