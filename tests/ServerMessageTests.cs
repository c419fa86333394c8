/*
 * Drives the client through scripted server pushes and checks their effect on the UI, the static
 * caches and the message dispatcher. Each test inherits a fake server and frame-stepping helpers
 * from ServerTest and opens Home first so the client is connected. It then calls server.Send and
 * waits with Until for a visible effect before asserting. Heard lists subscribe to dispatcher
 * message types, so forwarded replies can be counted and cast.
 */
using System.Collections.Generic;
using System.Linq;
using com.ootii.Messages;
using Mp.Pvp;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using ZenveZa;

public class ServerMessageTests : ServerTest
{
    /// <summary>
    /// Reads the UILabel text of a PopupManager child found by slash path; a missing child ends in
    /// an exception, not null.
    /// </summary>
    static string Text(string path)
    {
        return Popup(path).GetComponent<UILabel>().text;
    }

    [Fact]
    public void InviteShowsTheInviterAndAnOfflineFriendGivesAToast()
    {
        OpenHome();

        server.Send("pvp_invite", new { status = SCPvPInvite.INVITED, player = new { code = "202" } });
        Until(() => Popup("InvitePopup").activeSelf);
        Assert.Equal("202", Text("InvitePopup/InvitePlayerCode"));
        Assert.Equal("202", PopupManager.Instance.cachedPlayer.code);

        // OFFLINE carries no player; the client answers with a NotificationText toast instead of
        // the invite popup.
        server.Send("pvp_invite", new { status = SCPvPInvite.OFFLINE });
        Until(() => Object.FindObjectOfType<NotificationText>() != null);
        Assert.Equal("Your friend is offline.", Object.FindObjectOfType<NotificationText>().lNotifiButton.text);
    }

    [Fact]
    public void AcceptedInviteGoesToPvPAndARefusalHidesThePopupWithAToast()
    {
        // A bet of 300 is stored first, so the accepted invite can be seen to reset it to 0.
        ZaltebexCacheGame.SetBettingAmountPvP(300);
        OpenHome();
        server.Send("pvp_invite", new { status = SCPvPInvite.INVITED, player = new { code = "202" } });
        Until(() => Popup("InvitePopup").activeSelf);

        // A BUSY confirm while the invite popup is open closes it, shows the shared Toast and
        // drops the cached inviter.
        server.Send("pvp_invite_confirm", new { status = SCPvPConfirm.BUSY });
        Until(() => !Popup("InvitePopup").activeSelf);
        Assert.True(Popup("Toast").activeSelf);
        Assert.Equal("Your friend is busy.", Text("Toast/Toast"));
        Assert.Null(PopupManager.Instance.cachedPlayer);

        // Both pushes go out back to back with no wait, so the confirm only finds a fresh invite
        // if the client handles them in send order.
        server.Send("pvp_invite", new { status = SCPvPInvite.INVITED, player = new { code = "202" } });
        server.Send("pvp_invite_confirm", new { status = 0 });
        Until(() => SceneManager.GetActiveScene().name == "PVPMain");
        Assert.Equal(0, ZaltebexCacheGame.GetBettingAmountPvP());
        Assert.False(Popup("InvitePopup").activeSelf);
    }

    [Fact]
    public void MatchTakesTheBetLeadsIntoThePvpBattleAndShowsTheServerClockAndOpponentScoreUntilTheRoomCloses()
    {
        // Gold 1000 and bet 300 are seeded so entering the battle can be traced: the bet is taken,
        // leaving 1000 - 300 = 700.
        CachePvp.SetGold(1000, "test", string.Empty);
        ZaltebexCacheGame.SetBettingAmountPvP(300);
        OpenHome();
        // LoadScene finishes on the next frame, so one tick makes PVPMain active before start_game
        // arrives.
        SceneManager.LoadScene("PVPMain");
        EngineLoop.Tick(EngineLoop.FrameTime);

        server.Send("start_game", new { roomId = "room-1", playTime = 180, info = new { roomId = "room-1" } });
        Until(() => SceneManager.GetActiveScene().name == "LevelPvP");
        Assert.Equal(GameContext.ModeGamePlay.pvp, GameContext.modeGamePlay);
        Assert.Equal(700, CachePvp.GetGold());
        Assert.Equal(180, CachePvp.PlayTime);
        Assert.Equal("room-1", CachePvp.RoomInfo.roomId);

        server.Send("pvp_time_remaining", new { amount = 95 });
        // The opponent label shows score plus scoreBonus, 1200 + 300 = 1500; the time push, sent
        // first, is then checked without a further wait.
        server.Send("score", new { code = "202", score = 1200, scoreBonus = 300, datas = "4" });
        Until(() => SceneObjects.Find("OpponentScore").GetComponent<UILabel>().text == "1500");
        Assert.Equal("95", SceneObjects.Find("TimeRemaining").GetComponent<UILabel>().text);

        server.Send("room_destroy", new { roomId = "room-1" });
        Until(() => CachePvp.isRoomDestroyed);
        Assert.True(Singleton<MainScene>.Instance.gameFinished);
    }

    [Fact]
    public void RoomDestroyedBeforeTheBattleLoadsStopsItOrIsKeptForLater()
    {
        // The static flag can carry over from earlier tests, so it is cleared before checking that
        // a room_destroy on Home still sets it.
        CachePvp.isRoomDestroyed = false;
        OpenHome();

        server.Send("room_destroy", new { roomId = "room-1" });
        Until(() => CachePvp.isRoomDestroyed);

        // Cleared again so the second half shows what happens when the room closes between
        // start_game and the battle scene.
        CachePvp.isRoomDestroyed = false;
        SceneManager.LoadScene("PVPMain");
        EngineLoop.Tick(EngineLoop.FrameTime);
        server.Send("start_game", new { roomId = "room-2", playTime = 180, info = new { roomId = "room-2" } });
        server.Send("room_destroy", new { roomId = "room-2" });
        // After the find popup closes, one more second of frames checks that no delayed load into
        // LevelPvP follows and that the flag stays down.
        Until(() => !PvPUIManager.Instance.popupFindPvP.gameObject.activeSelf);
        Wait(1f);
        Assert.Equal("PVPMain", SceneManager.GetActiveScene().name);
        Assert.False(CachePvp.isRoomDestroyed);
    }

    [Fact]
    public void ShopFillsThePackListsAndACardBoughtInTheMedalShopIsClaimed()
    {
        OpenHome();
        // Subscribes before any push so the random-shop reply cannot be missed.
        List<object> randomShop = Heard(EventName.RandomShop.RandomShopBuyItem.ToString());

        // Gold has a promotion list and gem has none; the glow checks below expect only the gold
        // button to light.
        server.Send("shop", new { ordersGold = new[] { 3, 1, 2 }, promotionsGold = new[] { 2 }, serverX2PurchaseGold = 0,
            ordersGem = new[] { 2, 1 }, promotionsGem = new int[0], serverX2PurchaseGem = 0, firstTabIndex = 1 });
        // ServerTest's constructor sets listOrdersGold to null, so its turning non-null marks the
        // shop push as handled.
        Until(() => CachePvp.listOrdersGold != null);
        Assert.Equal(new[] { 3, 1, 2 }, CachePvp.listOrdersGold);
        Assert.Equal(new[] { 2, 1 }, CachePvp.listOrdersGem);
        Assert.Equal(1, CachePvp.FirstTabIndex);
        Assert.True(SceneObjects.Find("glowButtonIapGold").activeSelf);
        Assert.False(SceneObjects.Find("glowButtonIapGem").activeSelf);

        // Buying item 12 opens the claim popup with that item's quantity 40, and the cached shop
        // list becomes the two items in the reply.
        server.Send("shop_buy_item", new { status = 0, itemId = 12, shop = new { shopItems = new[] { new { id = 3, quantity = 1 }, new { id = 12, quantity = 40 } } } });
        Until(() => Popup("ClaimPopup").activeSelf);
        Assert.Equal("30 x40", Text("ClaimPopup/ClaimItems"));
        Assert.Equal(2, CachePvp.listShopItem.Count);

        // The sold-out reply is forwarded as an SCRandomShopBuyItem carrying the same item id and
        // status.
        server.Send("random_shop_buy_item", new { status = SCRandomShopBuyItem.ITEM_SOLD_OUT, itemId = 4 });
        Until(() => randomShop.Count == 1);
        Assert.Equal(4, ((SCRandomShopBuyItem)randomShop[0]).itemId);
        Assert.Equal(SCRandomShopBuyItem.ITEM_SOLD_OUT, ((SCRandomShopBuyItem)randomShop[0]).status);
    }

    [Fact]
    public void EventTournamentFriendAndRewardMessagesAreSentOnUnderTheirNames()
    {
        OpenHome();
        // Keys are server event names; values are the dispatcher message types each push should be
        // republished under.
        Dictionary<string, string> names = new Dictionary<string, string>
        {
            { "summer_holiday_event", EventName.SelectLevelEvent.SelectLvEvent.ToString() },
            { "summer_holiday_event_detail", EventName.SelectLevelEvent.SelectLvEventInfo.ToString() },
            { "summer_holiday_event_ticket", EventName.SelectLevelEvent.SelectLvEventTicket.ToString() },
            { "clan_tournament_info", EventName.GloryChest.TournamentInfo.ToString() },
            { "clan_tournament_claim", EventName.GloryChest.TournamentClaim.ToString() },
            { "request_friend", EventName.LoadProfile.RequestFriend.ToString() },
            { "unfriend", EventName.LoadProfile.Unfriend.ToString() },
            { "pvp_session_rewarded_info", EventName.PVP.SessionRewardedInfo.ToString() },
            { "pvp_session_rewarded_claim", EventName.PVP.SessionRewardedClaim.ToString() },
            { "shop_reset", EventName.Shop.ShopReset.ToString() },
            { "random_shop_reset", EventName.RandomShop.RandomShopReset.ToString() },
            { "royalty_pack_open_chest", EventName.RoyaltyPack.RoyaltyPackOpenChest.ToString() }
        };
        Dictionary<string, List<object>> heard = names.ToDictionary(name => name.Key, name => Heard(name.Value));

        foreach (string eventName in names.Keys)
        {
            // One payload holds the fields of every reply type, so each parser finds what it
            // reads; message echoes the event name to show which push each dispatch came from.
            server.Send(eventName, new { status = 21, message = eventName, info = new { ticket = 3, maxTicket = 5 }, chests = new[] { new { glory = 100 } }, ticket = 2, code = "202" });
        }

        // Every list must reach exactly one entry; a push dispatched under the wrong name leaves
        // one list at 0 and another at 2, so Until fails.
        Until(() => heard.Values.All(data => data.Count == 1));
        foreach (string eventName in names.Keys)
        {
            OSNet.SCMessage message = (OSNet.SCMessage)heard[eventName][0];
            Assert.Equal(eventName, message.GetEvent());
            Assert.Equal(eventName, message.message);
            Assert.Equal(21, message.status);
        }
        Assert.Equal(3, ((SCSelectLvEvent)heard["summer_holiday_event"][0]).info.ticket);
        Assert.Equal(5, ((SCSelectLvEventInfo)heard["summer_holiday_event_detail"][0]).info.maxTicket);
        Assert.Equal(2, ((SCSelectLvEventTicket)heard["summer_holiday_event_ticket"][0]).ticket);
        Assert.Equal(100, ((SCTournamentInfo)heard["clan_tournament_info"][0]).chests[0].glory);
        Assert.Equal("202", ((SCUnFriend)heard["unfriend"][0]).code);
    }

    [Fact]
    public void ToastShowsItsTextAndOnlyAGoodSpeakerMessageRuns()
    {
        OpenHome();

        // The status 1 speaker is sent before the toast is awaited, so it has had frames to act,
        // yet the running-text popup must still be closed.
        server.Send("toast_message", new { message = "Season ends soon" });
        server.Send("speaker", new { status = 1, message = "broken" });
        Until(() => Popup("Toast").activeSelf);
        Assert.Equal("Season ends soon", Text("Toast/Toast"));
        Assert.False(Popup("TextRunningPopup").activeSelf);

        server.Send("speaker", new { status = 0, message = "Double gold this weekend!" });
        Until(() => Popup("TextRunningPopup").activeSelf);
        Assert.Equal("Double gold this weekend!", Text("TextRunningPopup/TextRunning"));
        // Two seconds of frames let the earlier toast hide itself.
        EngineLoop.Tick(2f);
        Assert.False(Popup("Toast").activeSelf);
    }

    [Fact]
    public void LeaderboardsAskTheServerForTheRankModeAtMostOnceInTenSeconds()
    {
        OpenHome();
        List<object> cached = Heard(EventName.LoadLeaderboard.LoadedCacheWorldRank.ToString());
        string loadWorld = EventName.LoadLeaderboard.LoadWorldRank.ToString();

        // The first three requests reach the server at once: world rank with typeRank 0, world
        // rank with typeRank 1, then local mega rank with LoadMegaRank set.
        PopupManager.Instance.typeRank = 0;
        MessageDispatcher.SendMessage(loadWorld);
        PopupManager.Instance.typeRank = 1;
        MessageDispatcher.SendMessage(loadWorld);
        CachePvp.LoadMegaRank = true;
        MessageDispatcher.SendMessage(EventName.LoadLeaderboard.LoadLocalMegaRank.ToString());
        PopupManager.Instance.typeRank = 0;
        // A repeat typeRank 0 request inside ten seconds is answered from cache; this overload
        // passes data 1, which comes back as the only LoadedCacheWorldRank.
        MessageDispatcher.SendMessage(null, loadWorld, 1, 0f);
        Assert.Equal(new object[] { 1 }, cached);

        // After 10.5 s the same request reaches the server, making four ranking messages; the
        // first and fourth type values match because both come from typeRank 0 world requests.
        EngineLoop.Tick(10.5f);
        MessageDispatcher.SendMessage(null, loadWorld, 1, 0f);
        Until(() => server.Received.Count(message => message.Key == "ranking") == 4);
        Assert.Equal(new[] { 3, 0, 7, 3 }, server.Received.Where(message => message.Key == "ranking").Select(message => (int)message.Value["type"]));
    }

    [Fact]
    public void RankingReplayAndTranslateRepliesAreRead()
    {
        List<string> log = new List<string>();
        // Collects every Unity log message; the replies are checked by the class names the client
        // logs for them.
        Application.logMessageReceived += (condition, stackTrace, type) => log.Add(condition);
        OpenHome();

        server.Send("ranking", new { type = 3, players = new[] { new { code = "202", medal = 1500 } } });
        server.Send("my ranking", new { type = 3, ranking = 12 });
        server.Send("translate", new { langFrom = "vi", langTo = "en", text = "hello" });
        server.Send("replay", new { code = "r-1" });

        // replay is pushed last, so its log line is the one waited for and the others are checked
        // without waiting.
        Until(() => log.Contains("SCReplay"));
        Assert.Contains("SCRankings", log);
        Assert.Contains("SCRankMe", log);
        Assert.DoesNotContain(log, line => line.StartsWith("NetManager"));
    }
}
