/*
 * Assembles the home scene by filling two popup managers with named, initially inactive popup
 * objects and then giving chosen popups their behaviours. It goes on to build the HomeScene root
 * with its panels and a coin, gem and energy bar. Popups are looked up again by the names passed
 * to Popups, so each lookup name must appear in the matching list. BuildHomeScreen returns the
 * three objects it builds without a parent: the home scene, the currency panel and the clan chat
 * list. Hidden is the shared helper for inactive children that the builders in both files use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    static GameObject[] BuildHomeScreen(PopupManager popupManager, GameObject toasts)
    {
        EngineLoop.SetField(popupManager, "popups", Popups(popupManager.gameObject, "ForceUpdatePopup", "VipPopup", "VipInfo", "CongratulationVip",
            "PVP2V2Popup", "TournamentPopup", "VideoRewardPopup", "RankingPopup", "RegisterPopup", "ProfilePopup", "ProfilePopupOnTop", "ClanPopup",
            "GloryChestPopup", "FollowPopup", "FriendsRequestPopup", "MailPopup", "SelectAircraftPopup", "SelectWingmanPopup", "SelectWingPopup",
            "SelectCardTypePopup", "LiveScorePopup", "BonusRewardPopup", "BuyTicketPopup", "NotifyPopup", "InviteFriends2v2Popup"));
        // Transform.Find matches a direct child by name, so this must run after the popups above
        // exist; a missing name makes Find return null and accessing .gameObject then throws.
        InviteFriends2v2(popupManager.transform.Find("InviteFriends2v2Popup").gameObject);
        NotifyPopup(popupManager.transform.Find("NotifyPopup").gameObject);

        // Some names, such as SelectAircraftPopup, also appear in the first list; each list
        // creates its own object under its own parent, so they do not clash.
        PopupList dortalorPopups = Popups(toasts, "PopupLoadingPurchase", "ItemInfoPopup", "ItemRewardPopup", "QuestOpenIAPPopup", "ShopPopup",
            "PopupPushInfinityPack", "PopupPushTicketLuckyPack", "PopupSaleAircraft", "PopupSaleGoldGem", "GiftCodePopup", "SettingPopup", "QAPopup",
            "3PackPopup", "RoyaltyPopup", "CardPackPopup", "SelectAircraftPopup", "SelectWingmanPopup", "SelectWingPopup", "SelectLevelPopup",
            "PromoteEventPopup", "BuyEventItemPopup", "EventPopup", "NotifiFinishEventPopup", "ExitGamePopup", "RatePopup");
        // GetComponent expects the toasts object to already carry a PopupManagerDortalor; nothing
        // here adds one.
        EngineLoop.SetField(toasts.GetComponent<PopupManagerDortalor>(), "popups", dortalorPopups);
        ItemTile(dortalorPopups.Find("ItemInfoPopup"));
        Shop(dortalorPopups.Find("ShopPopup"));
        Royalty(dortalorPopups.Find("RoyaltyPopup"));
        // The reward popup gets exactly one tile, Item1, built by ItemTile, which returns the
        // ElementItemInfo it added.
        EngineLoop.SetField(dortalorPopups.Find("ItemRewardPopup").AddComponent<PopupItemReward>(), "items", new List<ElementItemInfo> { ItemTile(Make("Item1", dortalorPopups.Find("ItemRewardPopup"))) });
        // The three packs are created inactive under 3PackPopup through the same Popups helper.
        EngineLoop.SetField(dortalorPopups.Find("3PackPopup").AddComponent<Popup3Pack>(), "packs", Popups(dortalorPopups.Find("3PackPopup"), "VipPack", "PremiumPack", "StarterPack"));
        GameObject eventPopup = dortalorPopups.Find("EventPopup");
        PopupAccumulated accumulated = eventPopup.AddComponent<PopupAccumulated>();
        EngineLoop.SetField(accumulated, "paneAccumulated", Make("PanelAccumulated", eventPopup));
        EngineLoop.SetField(accumulated, "panelLeaderboard", Make("PanelLeaderboard", eventPopup));
        GameObject buyEventItem = dortalorPopups.Find("BuyEventItemPopup");
        EngineLoop.SetField(buyEventItem.AddComponent<PopupBuyEventItem>(), "lTotalItem", Make("TotalItem", buyEventItem).AddComponent<UILabel>());
        GameObject finishEvent = dortalorPopups.Find("NotifiFinishEventPopup");
        finishEvent.AddComponent<PopupNotifiFinishEvent>().textNotifi = Make("TextNotifi", finishEvent).AddComponent<UILabel>();
        EffectOpenPopup effect = dortalorPopups.Find("ExitGamePopup").AddComponent<EffectOpenPopup>();
        // A linear curve from (0,0) to (1,1), so evaluating at 0.5 yields 0.5.
        EngineLoop.SetField(effect, "curve", new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f)));
        Make("LanguageButton", dortalorPopups.Find("SettingPopup")).AddComponent<SetLanguage_M>()._Language = "English";
        GameObject settings = dortalorPopups.Find("SettingPopup");
        GameObject restore = Make("BtnRestorePurchase", settings);
        restore.AddComponent<IOSRestorePurchase>();
        IOSRestorePurchaseManager restoreManager = settings.AddComponent<IOSRestorePurchaseManager>();
        EngineLoop.SetField(restoreManager, "btnRestorePurchase", restore);
        EngineLoop.SetField(restoreManager, "chinaBackground", Make("ChinaBackground", settings));
        EngineLoop.SetField(restoreManager, "normalBackground", Make("NormalBackground", settings));
        // These popups receive a bare UILabel on their root object.
        foreach (string popup in new[] { "QuestOpenIAPPopup", "PopupSaleAircraft", "PopupSaleGoldGem", "CardPackPopup", "SelectAircraftPopup", "SelectWingmanPopup", "SelectWingPopup" })
        {
            dortalorPopups.Find(popup).AddComponent<UILabel>();
        }
        foreach (string popup in new[] { "ForceUpdatePopup", "RegisterPopup" })
        {
            // The two named popups are reached by name through popupManager's transform rather
            // than through the PopupList.
            popupManager.transform.Find(popup).gameObject.AddComponent<UILabel>();
        }

        GameObject home = Make("HomeScene", null);
        home.AddComponent<InitEasyMobile>();
        home.AddComponent<SCHomeManager>();
        HomeScene homeScene = home.AddComponent<HomeScene>();
        homeScene.btnNormalExtra = Make("BtnNormalExtra", home);
        homeScene.btnExtraEvent = Make("BtnExtraEvent", home);
        homeScene.dailyLoginBtn = Make("BtnDailyLogin", home);
        homeScene.dailyLoginBtn.AddComponent<ButtonTopRightHome>();
        homeScene.btnOfferWallObj = Make("BtnOfferWall", home);
        homeScene.btnOfferWallObj.AddComponent<ButtonTopRightHome>();
        homeScene.btnLuckyWheelObj = Make("BtnLuckyWheel", home);
        homeScene.sBtnEndless = Make("BtnEndless", home).AddComponent<UISprite>();
        homeScene.popupCommunity = Hidden("PopupCommunity", home);
        homeScene.popupLuckyWheel = LuckyWheel(home);
        homeScene.popupDailyLoginObj = Hidden("PopupDailyLogin", home);
        // The daily login behaviour sits on the hidden popup object, and its Day label is a child
        // of that object.
        homeScene.scripDailyLogin = homeScene.popupDailyLoginObj.AddComponent<PopupDailyLogin>();
        EngineLoop.SetField(homeScene.scripDailyLogin, "lDay", Make("Day", homeScene.popupDailyLoginObj).AddComponent<UILabel>());
        homeScene.popupThirtyDaysLogin = Hidden("PopupThirtyDaysLogin", home).AddComponent<PopupThirtyDaysLogin>();
        Hidden("ThirtyDaysRewardPanel", homeScene.popupThirtyDaysLogin.gameObject).AddComponent<ThirtyDaysRewardPanel>();
        homeScene.popupExtra = PopupExtra(home);
        homeScene.popupLuckyBox_Invi = LuckyBox(home);
        // The loadout and skill panels attach themselves under home and return nothing.
        Loadout(home);
        SkillPanel(home);

        GameObject coinGem = Make("PanelCoinGem", null);
        PanelCoinGem panelCoinGem = coinGem.AddComponent<PanelCoinGem>();
        // The field names are built as "l" + name, giving lCoin, lGem and lEnergy.
        foreach (string balance in new[] { "Coin", "Gem", "Energy" })
        {
            EngineLoop.SetField(panelCoinGem, "l" + balance, Make(balance, coinGem).AddComponent<UILabel>());
        }
        foreach (string glow in new[] { "glowButtonIapGold", "glowButtonIapGem" })
        {
            EngineLoop.SetField(panelCoinGem, glow, Hidden(glow, coinGem));
        }
        // The clan chat is built last and returned as the third root.
        return new[] { home, coinGem, ClanChat() };
    }

    static PopupList Popups(GameObject parent, params string[] names)
    {
        // Array.ConvertAll keeps input order, so popups[i] is the inactive child named names[i]; a
        // repeated name would create two children with the same name.
        return new PopupList { popups = Array.ConvertAll(names, name => Hidden(name, parent)) };
    }

    static GameObject Hidden(string name, GameObject parent)
    {
        GameObject gameObject = Make(name, parent);
        gameObject.SetActive(false);
        return gameObject;
    }

    static void NotifyPopup(GameObject popup)
    {
        PopupNotify notify = popup.AddComponent<PopupNotify>();
        notify.lMessage = Make("Message", popup).AddComponent<UILabel>();
        notify.sImage = Make("Image", popup).AddComponent<UI2DSprite>();
        notify.urlNull = Make("BtnClose", popup);
        notify.urlNotNull = Make("BtnYesNo", popup);
        notify.background = Make("Background", popup);
        notify.title = Make("Title", popup);
        // The five lists are created empty and filled together, so index i in every list refers to
        // reward slot i.
        notify.listRewardParticle = new List<GameObject>();
        notify.listRewardSprite = new List<UISprite>();
        notify.listRewardLabel = new List<UILabel>();
        notify.listTweenPosition = new List<TweenPosition>();
        notify.listTweenAlpha = new List<TweenAlpha>();
        // Three reward slots, Reward0 to Reward2, each adding one entry to every list.
        for (int i = 0; i < 3; i++)
        {
            GameObject reward = Make("Reward" + i, popup);
            notify.listRewardParticle.Add(reward);
            notify.listRewardSprite.Add(reward.AddComponent<UISprite>());
            notify.listRewardLabel.Add(Make("Amount", reward).AddComponent<UILabel>());
            notify.listTweenPosition.Add(reward.AddComponent<TweenPosition>());
            notify.listTweenAlpha.Add(reward.AddComponent<TweenAlpha>());
        }
    }

    /// <summary>
    /// Adds to the tile it is given and returns the component so callers can collect it, as the
    /// reward popup does.
    /// </summary>
    static ElementItemInfo ItemTile(GameObject tile)
    {
        ElementItemInfo item = tile.AddComponent<ElementItemInfo>();
        EngineLoop.SetField(item, "sIcon", Make("Icon", tile).AddComponent<UISprite>());
        EngineLoop.SetField(item, "lQuantity", Make("Quantity", tile).AddComponent<UILabel>());
        return item;
    }

    static GameObject PopupExtra(GameObject home)
    {
        GameObject popup = Hidden("PopupExtra", home);
        PopupExtra popupExtra = popup.AddComponent<PopupExtra>();
        Fields(popupExtra, popup, "lHighestWave", "lWinrate", "lRank", "lProgress", "lEventCountdown", "lEndIn", "lStartX4", "lClaimedInReward", "lEndIn2VS2");
        EngineLoop.SetField(popupExtra, "popupLoadingPvP", Hidden("PopupLoadingPvP", popup));
        popupExtra.sProgress = Make("Progress", popup).AddComponent<UI2DSprite>();
        popupExtra.sProgressBackground = Make("ProgressBackground", popup);
        GameObject scrollView = Make("ScrollView", popup);
        popupExtra.scrollView = scrollView.AddComponent<UIScrollView>();
        GameObject menu = Make("Menu", scrollView);
        // Six menu buttons are created under Menu; only B_Event is kept in a field.
        foreach (string button in new[] { "B_Campaign", "B_PvP", "B_Tournament", "B_2vs2", "B_Endless", "B_Event" })
        {
            Make(button, menu);
        }
        // Runs after the loop so that B_Event exists; without it Find would return null and
        // accessing .gameObject would throw.
        popupExtra.btnEvent = menu.transform.Find("B_Event").gameObject;
        return popup;
    }
}
