/*
 * Drives the Home scene against the ServerTest base and checks both what the player sees and what
 * gets stored. It covers the daily reset and Infinity Pack gold, which login popup opens, how
 * Escape walks back through popups, server notices and their rewards, the PvP and 2v2 entry
 * checks, event countdowns and item popups, the exit popup's scale animation and the language
 * button. Each test seeds PlayerPrefs and the static GameContext, CachePvp and CacheGame state,
 * opens Home and advances engine time. It then asserts on scene objects, toasts and messages sent
 * to the test server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.ootii.Messages;
using I2.Loc;
using Mp.Pvp;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using ZenveZa;

public class HomeScreenTests : ServerTest
{
    /// <summary>
    /// xUnit builds a new instance for every test, so these static flags are reset before each one.
    /// The constructor turns on the daily login and finish-event popups, clears the server time and
    /// video flag, allows PvP and 2v2, sets countCanQuit to 2, and gives an empty tournament info
    /// that the 2v2 test fills in later.
    /// </summary>
    public HomeScreenTests()
    {
        GameContext.showPopupDailyLogin = true;
        GameContext.showPopupNotifiFinishEvent = true;
        GameContext.readyClickShowPopup = false;
        CachePvp.timeFromServer = null;
        CachePvp.isShowPopupVideo = false;
        CachePvp.sCVersionConfig = new SCVersionConfig { canPVP = true, canPVP2v2 = true };
        CachePvp.sCClientConfig = new SCClientConfig { countCanQuit = 2 };
        CachePvp.coopPvPTournamentInfo = new CoopPvPTournamentInfo();
    }

    [Fact]
    public void NewDayResetsTheDailyCountersAndGivesTheInfinityPackGoldOnce()
    {
        // The test starts from 200 coins, the Infinity Pack bought, and non-zero daily counters
        // and aircraft use counts, so the first open of the day must reset them: 200 plus 1000
        // daily gold gives the 1200 checked below.
        CacheGame.SetBuyInfinityPack(1);
        CacheGame.SetTotalCoin(200);
        PlayerPrefs.SetInt("TotalShowX3Coin", 3);
        PlayerPrefs.SetInt("TotalPlayEndless", 0);
        ZaltebexCacheGame.SetAircraftUsedTimePerDay(AircraftTypeEnum.TwilightX, 2);
        ZaltebexCacheGame.SetAircraftUsedTimePerDay(AircraftTypeEnum.ThunderBolt, 1);
        OpenHome();
        Wait(1.2f);

        Assert.Equal(1200, CacheGame.GetTotalCoin());
        // The label groups thousands, so 1200 shows as "1,200".
        Assert.Equal("1,200", SceneObjects.Find("Coin").GetComponent<UILabel>().text);
        Assert.Equal(new[] { "Infinity Pack daily gold : + 1000 Gold" }, Toasts());
        Assert.Equal(0, PlayerPrefs.GetInt("TotalShowX3Coin"));
        // The reset does more than zero counters: TotalPlayEndless goes from 0 up to 10, and
        // RemainWatchAdsToGetPackToday is set to 5.
        Assert.Equal(10, PlayerPrefs.GetInt("TotalPlayEndless"));
        Assert.Equal(5, PlayerPrefs.GetInt("RemainWatchAdsToGetPackToday"));
        Assert.Equal(0, ZaltebexCacheGame.GetAircraftUsedTimePerDay(AircraftTypeEnum.TwilightX));
        Assert.Equal(0, ZaltebexCacheGame.GetAircraftUsedTimePerDay(AircraftTypeEnum.ThunderBolt));
        // The last-open day is stored as year * 1000 + day of year, so the 45th day of year Y is
        // stored as Y*1000+45.
        Assert.Equal(DateTime.Now.Year * 1000 + DateTime.Now.DayOfYear, CacheGame.GetLastDayOpenGame());

        // Reloading Home on the same day must not pay the 1000 gold again, so the total stays at
        // 1200.
        SceneManager.LoadScene("Home");
        Wait(1.2f);
        Assert.Equal(1200, CacheGame.GetTotalCoin());
    }

    [Fact]
    public void PlayerPastLevelTwoWithFewLoginDaysSeesTheDailyLoginOthersTheThirtyDayOne()
    {
        // MaxLevelNormal 3 is past level two and TotalDayLogin is only 4, so the regular daily
        // login popup opens on "Day 4", its button is shown, and the thirty-day popup stays
        // hidden.
        PlayerPrefs.SetInt("MaxLevelNormal", 3);
        PlayerPrefs.SetInt("TotalDayLogin", 4);
        PlayerPrefs.SetInt("StatusClaimDailyLogin4", 2);
        OpenHome();
        Wait(0.3f);
        Assert.True(SceneObjects.Find("PopupDailyLogin").activeSelf);
        Assert.Equal("Day 4", SceneObjects.Find("Day").GetComponent<UILabel>().text);
        Assert.False(SceneObjects.Find("PopupThirtyDaysLogin").activeSelf);
        Assert.True(SceneObjects.Find("BtnDailyLogin").activeSelf);

        // Once ClaimedAllGiftDailyLogin is set, the next Home load opens the thirty-day popup
        // instead.
        PlayerPrefs.SetInt("ClaimedAllGiftDailyLogin", 1);
        SceneManager.LoadScene("Home");
        Wait(0.3f);
        Assert.False(SceneObjects.Find("PopupDailyLogin").activeSelf);
        Assert.True(SceneObjects.Find("PopupThirtyDaysLogin").activeSelf);
    }

    [Fact]
    public void BackKeyClosesTheTopPopupAndWithNoneOpenShowsTheExitPopup()
    {
        OpenHome();
        Wait(1.1f);
        PopupManagerDortalor.Instance.ShowShopPopup();

        // The first Escape closes only the shop; the exit popup stays hidden in that same frame.
        EngineLoop.PressKey(KeyCode.Escape);
        EngineLoop.Tick(EngineLoop.FrameTime);
        Assert.False(Dortalor("ShopPopup").activeSelf);
        Assert.False(Dortalor("ExitGamePopup").activeSelf);

        // A 0.4 second gap separates the two presses; the second Escape, with nothing left open,
        // shows the exit popup.
        Wait(0.4f);
        EngineLoop.PressKey(KeyCode.Escape);
        EngineLoop.Tick(EngineLoop.FrameTime);
        Assert.True(Dortalor("ExitGamePopup").activeSelf);
    }

    [Fact]
    public void BackKeyShowsTheExitPopupAfterTheLuckyBoxWentBack()
    {
        OpenHome();
        Wait(1.1f);
        // Escape hides the lucky box's PopupLuckyBoxInvi panel and brings back the world chat
        // popup; after the same 0.4 second gap, a second Escape reaches the exit popup.
        SceneObjects.Find("PopupLuckyBox").GetComponent<PopupLuckyBox>().ShowPopup();

        EngineLoop.PressKey(KeyCode.Escape);
        EngineLoop.Tick(EngineLoop.FrameTime);
        Assert.False(SceneObjects.Find("PopupLuckyBoxInvi").activeSelf);
        Assert.True(Popup("ChatWorldPopup").activeSelf);

        Wait(0.4f);
        EngineLoop.PressKey(KeyCode.Escape);
        EngineLoop.Tick(EngineLoop.FrameTime);
        Assert.True(Dortalor("ExitGamePopup").activeSelf);
    }

    [Fact]
    public void NoticeWithGoldUrlOpensTheGoldShopAndGrantsItsRewardsOnceAndNoIsReported()
    {
        // The notice test needs a server connection so that the No click can be reported.
        CachePvp.isConnectServer = true;
        OpenHome();
        // The rewards are item 1 with volume 500 and item 2 with volume 20; the asserts show them
        // landing as 500 coins and 20 gems, with item 1 drawn as icon_gold.
        List<PromotionItem> rewards = new List<PromotionItem>
        {
            new PromotionItem { itemIndex = 1, volume = 500 },
            new PromotionItem { itemIndex = 2, volume = 20 }
        };
        PopupManager.Instance.ShowNotifyPopup(7, "1", "Gold sale today!", "", 0, rewards);
        PopupNotify notify = Popup("NotifyPopup").GetComponent<PopupNotify>();
        Assert.Equal("Gold sale today!", notify.lMessage.text);

        // Yes is pressed twice, but the totals stay at 500 and 20, so each notice grants its
        // rewards once; Yes also opens the shop on its IapGold page.
        notify.ButtonYes();
        notify.ButtonYes();
        Assert.True(Dortalor("ShopPopup").activeSelf);
        Assert.True(Dortalor("ShopPopup").transform.Find("IapGold").gameObject.activeSelf);
        Assert.Equal(500, CacheGame.GetTotalCoin());
        Assert.Equal(20, CacheGame.GetTotalGem());
        Assert.Equal("icon_gold", notify.listRewardSprite[0].spriteName);
        // About four seconds later the notice has closed by itself.
        Wait(4.1f);
        Assert.False(Popup("NotifyPopup").activeSelf);

        // The same popup component is reused for notice 9. No hides it, sends notify_click with id
        // 9 and click 0, and grants nothing, so coins stay at 500.
        PopupManager.Instance.ShowNotifyPopup(9, "1", "Gold sale today!", "", 0, rewards);
        notify.ButtonNo();
        Assert.False(Popup("NotifyPopup").activeSelf);
        JObjectAssert(Sent("notify_click"), 9, 0);
        Assert.Equal(500, CacheGame.GetTotalCoin());
    }

    /// <summary>
    /// Reads the id and click fields of a sent JSON message through JToken's explicit conversions
    /// and compares them with the expected values.
    /// </summary>
    static void JObjectAssert(Newtonsoft.Json.Linq.JObject click, long id, int value)
    {
        Assert.Equal(id, (long)click["id"]);
        Assert.Equal(value, (int)click["click"]);
    }

    [Fact]
    public void PvPButtonOffersAVideoBelowOneHundredGoldAndAsksTheServerWhenOnline()
    {
        // The player is online with MaxLevelNormal 5 and PvP allowed, but has 0 coins, so the PvP
        // click offers a video instead of entering.
        CachePvp.isConnectServer = true;
        PlayerPrefs.SetInt("MaxLevelNormal", 5);
        CachePvp.CanPlayPvp = 1;
        OpenHome();
        PopupExtra hub = SceneObjects.Find("HomeScene").GetComponent<HomeScene>().popupExtra.GetComponent<PopupExtra>();
        hub.gameObject.SetActive(true);

        hub.OnClickBtnPvP();
        Assert.True(Popup("NotifyPopup").activeSelf);
        // Accepting the offer when no video is available shows one toast and leaves coins at 0.
        Popup("NotifyPopup").GetComponent<PopupNotify>().ButtonYes();
        Wait(0.2f);
        Assert.Equal(new[] { "No video is available right now." }, Toasts());
        Assert.Equal(0, CacheGame.GetTotalCoin());

        // At exactly 100 coins the same click goes on to ask the server, and a can_play_pvp
        // message is expected.
        CacheGame.SetTotalCoin(100);
        hub.OnClickBtnPvP();
        Sent("can_play_pvp");
    }

    [Fact]
    public void PvPButtonOfflineSaysSoAndTwoVersusTwoIsRefusedAfterTooManyFailedConnectionsToday()
    {
        // With the test server stopped, the PvP click only shows the disconnected toast.
        server.Stop();
        PlayerPrefs.SetInt("MaxLevelNormal", 5);
        CachePvp.CanPlayPvp = 1;
        CacheGame.SetTotalCoin(100);
        Scenes.Open("Home");
        PopupExtra hub = SceneObjects.Find("HomeScene").GetComponent<HomeScene>().popupExtra.GetComponent<PopupExtra>();

        hub.OnClickBtnPvP();
        Assert.True(Popup("Toast").activeSelf);
        Assert.Equal("You are disconnected from the server.", Popup("Toast/Toast").GetComponent<UILabel>().text);

        // The tournament server time and the countdown start string name the same day, so
        // numberCantConnect applies to today. A value of 3 refuses 2v2 with a toast; 2 adds no new
        // toast, and Toasts still holds only the first one.
        CachePvp.coopPvPTournamentInfo.timeServer = new DateTimeOffset(2026, 12, 10, 9, 0, 0, TimeSpan.Zero).ToUnixTimeMilliseconds();
        CachePvp.dateTimeStartCountDown = "10-12-2026";
        CachePvp.numberCantConnect = 3;
        hub.OnClickBtn2VS2();
        Wait(0.2f);
        Assert.Equal(new[] { "You left too many 2v2 matches today. Come back tomorrow." }, Toasts());

        CachePvp.numberCantConnect = 2;
        hub.OnClickBtn2VS2();
        Wait(0.2f);
        Assert.Single(Toasts());
    }

    [Fact]
    public void EventPopupsOpenSelectLevelShowTheOwnedItemsAndCountDownToTheEnd()
    {
        // The end is set 1 day 2 hours ahead and stored to whole seconds, so after one frame the
        // days:hours:minutes:seconds countdown reads 01:01:59 followed by the seconds.
        PlayerPrefs.SetString("DayFinishEvent", DateTime.Now.AddDays(1).AddHours(2).ToString("yyyy-MM-dd HH:mm:ss"));
        PlayerPrefs.SetInt("EventResourcesCandy", 7);
        PlayerPrefs.SetInt("EventAccumulatedResourcesCandy", 40);
        GameContext.eventType = GameContext.EventType.StandAlone;
        OpenHome();
        Assert.True(Dortalor("NotifiFinishEventPopup").activeSelf);
        EngineLoop.Tick(EngineLoop.FrameTime);
        Assert.StartsWith("The event ends in [FFFF00FF]01:01:59:", Dortalor("NotifiFinishEventPopup/TextNotifi").GetComponent<UILabel>().text);

        PopupManagerDortalor.Instance.ShowEventPopup();
        Dortalor("EventPopup").GetComponent<PopupAccumulated>().OnClickBtnPlay();
        Assert.True(Dortalor("SelectLevelPopup").activeSelf);

        PopupManagerDortalor.Instance.ShowBuyEventItemPopup();
        // The owned count follows the event type: StandAlone shows EventResourcesCandy (7) and
        // Accumulated shows EventAccumulatedResourcesCandy (40). The popup is hidden between the
        // two calls so the second show fills it again.
        Assert.Equal("7", Dortalor("BuyEventItemPopup/TotalItem").GetComponent<UILabel>().text);
        PopupManagerDortalor.Instance.HideBuyEventItemPopup();
        GameContext.eventType = GameContext.EventType.Accumulated;
        PopupManagerDortalor.Instance.ShowBuyEventItemPopup();
        Assert.Equal("40", Dortalor("BuyEventItemPopup/TotalItem").GetComponent<UILabel>().text);
    }

    [Fact]
    public void UnreadableEventEndDateShowsNoFinishNoticeAndHomeStillStarts()
    {
        // An end date that cannot be read must not stop Home: scene_loaded is still sent and no
        // finish notice appears.
        PlayerPrefs.SetString("DayFinishEvent", "");
        CachePvp.isConnectServer = true;
        OpenHome();
        Sent("scene_loaded");
        Assert.False(Dortalor("NotifiFinishEventPopup").activeSelf);
    }

    [Fact]
    public void ItemTileReceiveEffectOpenEffectAndLanguageButton()
    {
        OpenHome();
        // Gem 1500 shows icon_gem with the grouped text "1,500", and a quantity of -1 hides the
        // quantity label.
        PopupManagerDortalor.Instance.ShowItemInfoPopup("gem", 1500);
        Assert.Equal("icon_gem", Dortalor("ItemInfoPopup/Icon").GetComponent<UISprite>().spriteName);
        Assert.Equal("1,500", Dortalor("ItemInfoPopup/Quantity").GetComponent<UILabel>().text);
        PopupManagerDortalor.Instance.ShowItemInfoPopup("life", -1);
        Assert.False(Dortalor("ItemInfoPopup/Quantity").activeSelf);

        ShowReceiveItemsFX fx = SceneObjects.Find("HomeScene").transform.Find("PopupLuckyBox/PopupLuckyBoxInvi/PanelReward/ShowReceiveItemsFX").GetComponent<ShowReceiveItemsFX>();
        // Both parents of the effect are switched on before PlayFX so the effect can run and set
        // its "+250" label.
        fx.transform.parent.gameObject.SetActive(true);
        fx.transform.parent.parent.gameObject.SetActive(true);
        fx.PlayFX(250);
        EngineLoop.Tick(EngineLoop.FrameTime);
        Assert.Equal("+250", fx.transform.Find("Amount").GetComponent<UILabel>().text);
        // The OnDisableShowReceiveItemFX message, sent through the ootii dispatcher, hides the
        // effect object.
        MessageDispatcher.SendMessage("OnDisableShowReceiveItemFX");
        Assert.False(fx.gameObject.activeSelf);

        PopupManagerDortalor.Instance.ShowExitGamePopup();
        Transform exit = Dortalor("ExitGamePopup").transform;
        // The exit popup scales in from zero: it is still zero on the first frame, partly grown at
        // 0.2 seconds and full size by 0.5 seconds.
        EngineLoop.Tick(EngineLoop.FrameTime);
        Assert.Equal(Vector3.zero, exit.localScale);
        Wait(0.2f);
        Assert.InRange(exit.localScale.x, 0.2f, 0.8f);
        Wait(0.3f);
        Assert.Equal(Vector3.one, exit.localScale);

        SetLanguage_M language = Dortalor("SettingPopup/LanguageButton").GetComponent<SetLanguage_M>();
        // With _Language as it was, applying turns Vietnamese into English; with "French", the
        // current Vietnamese is kept.
        LocalizationManager.CurrentLanguage = "Vietnamese";
        language.ApplyLanguage();
        Assert.Equal("English", LocalizationManager.CurrentLanguage);
        LocalizationManager.CurrentLanguage = "Vietnamese";
        language._Language = "French";
        language.ApplyLanguage();
        Assert.Equal("Vietnamese", LocalizationManager.CurrentLanguage);
        // The language is global, so English is restored for the tests that follow.
        LocalizationManager.CurrentLanguage = "English";
    }
}
