/*
 * Checks the home screen against a scripted server. Each test sets cached progress and PlayerPrefs
 * before OpenHome, then reads sprites, labels and toasts, or pushes replies with server.Send and
 * reads outgoing requests with Sent. The constructor runs after the base constructors, so its PvP
 * and popup settings layer over their resets: connected as code 101, no opponent, no clan, and no
 * daily-login or event popup.
 */
using System.Linq;
using com.ootii.Messages;
using Mp.Pvp;
using UnityEngine;
using Xunit;

public class HomePanelTests : ServerTest
{
    public HomePanelTests()
    {
        CachePvp.isConnectServer = true;
        CachePvp.Code = "101";
        CachePvp.Opponent = null;
        CachePvp.TypeMemberClan = -1;
        GameContext.showPopupDailyLogin = false;
        GameContext.showPopupNotifiFinishEvent = false;
    }

    /// <summary>
    /// Reads the sprite name of a loadout child by path; for example, "Wing" gives
    /// hangar_wing_WingOfJustice_B once rank B is cached.
    /// </summary>
    static string Sprite(string path)
    {
        return SceneObjects.Find("Loadout").transform.Find(path).GetComponent<UISprite>().spriteName;
    }

    [Fact]
    public void LoadoutShowsTheShipsLocksTheRightWingmanBelowLevelSixAndArrowsWhenAnUpgradeIsAffordable()
    {
        PlayerPrefs.SetInt("MaxLevelNormal", 40);
        CacheGame.SetSpaceShipUserSelected((int)AircraftTypeEnum.TwilightX);
        CacheGame.SetSpaceShipRank(AircraftTypeEnum.TwilightX, Rank.S);
        CacheGame.SetWingManLeftUserSelected((int)WingmanTypeEnum.Lazer);
        CacheGame.SetWingManRightUserSelected((int)WingmanTypeEnum.AutoGatlingGun);
        CacheGame.SetWingUserSelected((int)WingTypeEnum.WingOfJustice);
        CacheGame.SetWingRank(WingTypeEnum.WingOfJustice, Rank.B);
        OpenHome();

        // Sprite names join the item type with its cached rank, as in hangar_aircraft_TwilightX_S
        // from rank S.
        Assert.Equal("hangar_aircraft_TwilightX_S", Sprite("Aircraft"));
        Assert.Equal("home_Lazer_slot", Sprite("leftWingmanIcon"));
        Assert.Equal("home_AutoGatlingGun_slot", Sprite("rightWingmanIcon"));
        Assert.Equal("hangar_wing_WingOfJustice_B", Sprite("Wing"));
        Assert.False(SceneObjects.Find("aircraftArrow").activeSelf);

        // Dropping to level 3 with 400 gems and 160 ship cards locks the right wingman and wing
        // slots, and shows the ship arrow after the redraw message.
        PlayerPrefs.SetInt("MaxLevelNormal", 3);
        CacheGame.SetTotalGem(400);
        ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.TwilightX, 160, "test", "test", "test");
        // With no delay, the dispatcher stub delivers this at once, inside SendMessage, so the
        // checks below need no tick.
        MessageDispatcher.SendMessage("OnSelectDeviceItemChange");
        Assert.Equal("home_locked_slot", Sprite("rightWingmanIcon"));
        Assert.Equal("home_locked_slot", Sprite("btnWingBG"));
        Assert.True(SceneObjects.Find("aircraftArrow").activeSelf);

        GameContext.readyClickShowPopup = true;
        SelectDeviceHandler loadout = SceneObjects.Find("Loadout").GetComponent<SelectDeviceHandler>();
        loadout.OnClickBtnRightWingman();
        Wait(0.2f);
        // Below level 6 the right-wingman tap only toasts its unlock level. At 6 it opens
        // SelectWingmanPopup, labelled with the slot and the Home source.
        Assert.Equal(new[] { "Unlocks at level 5." }, Toasts());
        PlayerPrefs.SetInt("MaxLevelNormal", 6);
        loadout.OnClickBtnRightWingman();
        Assert.Equal("RightWingman FromHome", Dortalor("SelectWingmanPopup").GetComponent<UILabel>().text);
    }

    [Fact]
    public void LoadoutOfLevelSixShipsShowsTheUpgradeArrowsThatGoldAffords()
    {
        PlayerPrefs.SetInt("MaxLevelNormal", 40);
        CacheGame.SetTotalCoin(3500);
        CacheGame.SetSpaceShipLevel(AircraftTypeEnum.BataFD, 6);
        CacheGame.SetWingManLeftUserSelected((int)WingmanTypeEnum.Lazer);
        CacheGame.SetWingManRightUserSelected((int)WingmanTypeEnum.AutoGatlingGun);
        CacheGame.SetWingmanLevel(WingmanTypeEnum.Lazer, 6);
        CacheGame.SetWingmanLevel(WingmanTypeEnum.AutoGatlingGun, 8);
        CacheGame.SetWingUserSelected((int)WingTypeEnum.WingOfJustice);
        CacheGame.SetWingLevel(WingTypeEnum.WingOfJustice, 6);
        OpenHome();

        // With 3500 coins the ship and Lazer at level 6 show arrows, while the wing at the same
        // level 6 and the gatling gun at 8 do not, so level alone does not decide the arrow.
        Assert.True(SceneObjects.Find("aircraftArrow").activeSelf);
        Assert.True(SceneObjects.Find("leftWingmanArrow").activeSelf);
        Assert.False(SceneObjects.Find("rightWingmanArrow").activeSelf);
        Assert.False(SceneObjects.Find("wingArrow").activeSelf);
    }

    [Fact]
    public void OpenedChestShowsItsRewardCellsAfterTheFadeAndTheBoxShowsItsValuableItems()
    {
        PlayerPrefs.SetInt("MaxLevelNormal", 3);
        CacheGame.SetTotalCoin(10000);
        OpenHome();
        Transform box = SceneObjects.Find("PopupLuckyBoxInvi").transform;
        Assert.Equal("card_TwilightX", box.Find("GoldValuable2/Icon").GetComponent<UISprite>().spriteName);
        Assert.Equal("card_ThunderBolt", box.Find("GemValuable3/Icon").GetComponent<UISprite>().spriteName);

        PopupLuckyBox luckyBox = SceneObjects.Find("PopupLuckyBox").GetComponent<PopupLuckyBox>();
        luckyBox.ShowPopup();
        luckyBox.OnClickBtnSmallGold();
        // The small-gold open shows the chest after 1.1 s but not its contents, which appear by
        // 3.3 s in total.
        Wait(1.1f);
        Assert.True(box.Find("PanelReward/GoldChest").gameObject.activeSelf);
        Assert.False(box.Find("PanelReward/Inside").gameObject.activeSelf);
        Wait(2.2f);
        Assert.True(box.Find("PanelReward/Inside/Item").gameObject.activeSelf);
    }

    [Fact]
    public void SkillPanelMasksTheRanksNotReachedAndTellsTheTappedSkill()
    {
        CacheGame.SetSpaceShipRank(AircraftTypeEnum.TwilightX, Rank.S);
        OpenHome();
        GameObject panel = SceneObjects.Find("PanelSkill");
        panel.SetActive(true);
        PanelSkillUIManager skills = panel.GetComponent<PanelSkillUIManager>();

        skills.LoadSkills(AircraftTypeEnum.TwilightX);
        string[] ranks = { "C", "B", "A", "S", "SS", "SSS" };
        // Masks are on only for ranks above the cached S, that is SS and SSS; C to S are open.
        Assert.Equal(new[] { false, false, false, false, true, true }, ranks.Select(rank => panel.transform.Find("Skill" + rank + "/Mask").gameObject.activeSelf));
        Assert.Equal("Skill3", panel.transform.Find("SkillA").GetComponent<UISprite>().spriteName);

        skills.OnClickBtnSkillA();
        Transform info = panel.transform.Find("SkillInfo");
        Assert.True(info.gameObject.activeSelf);
        Assert.Equal("Spread Shot", info.Find("SkillName").GetComponent<UILabel>().text);
        Assert.Equal("Rank A", info.Find("RankInfo").GetComponent<UILabel>().text);
        Assert.Equal("Adds 20% more bullets to each volley.", info.Find("Des").GetComponent<UILabel>().text);
    }

    [Fact]
    public void ClanChatRowsFoldRepeatedHeadersDonateAndShowSystemText()
    {
        ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.StarBomb, 10, "test", "test", "test");
        OpenHome();
        // Five chats: two plain messages from code 202, two card requests (contentType 1) from 202
        // and 203, and a system line (contentType 2) with code 0.
        server.Send("clan_chat", new
        {
            chats = new object[]
            {
                new { id = 1, code = "202", name = "Falcon", content = "Raid tonight?", contentType = 0, time = 1796292000000 },
                new { id = 2, code = "202", name = "Falcon", content = "Bring TwilightX.", contentType = 0, time = 1796292020000 },
                new { id = 3, code = "202", name = "Falcon", content = "{\"cardType\":24,\"received\":1,\"maxCanReceive\":5,\"donaters\":[]}", contentType = 1, time = 1796292030000 },
                new { id = 4, code = "203", name = "Hawk", content = "{\"cardType\":25,\"received\":0,\"maxCanReceive\":5,\"donaters\":[]}", contentType = 1, time = 1796292040000 },
                new { id = 5, code = "0", content = "Hawk joined the clan.", contentType = 2, time = 1796292060000 }
            }
        });
        Until(() => SceneObjects.Find("Row5").activeSelf);
        EngineLoop.Tick(EngineLoop.FrameTime);

        Transform chat = SceneObjects.Find("ClanChat").transform;
        UILabel first = chat.Find("Row1/Chat/Name").GetComponent<UILabel>();
        // The first row carries a coloured bold name header 20 high. The second row, from the same
        // sender, folds it to height 2 and hides its small frame.
        Assert.StartsWith("[5a82a8][b]Falcon[/b][-], ", first.text);
        Assert.Equal(UIWidget.Pivot.TopLeft, first.pivot);
        Assert.Equal(20, first.height);
        Assert.Equal(2, chat.Find("Row2/Chat/Name").GetComponent<UILabel>().height);
        Assert.False(chat.Find("Row2/Chat/SmallFrame").gameObject.activeSelf);
        Assert.Equal("Hawk joined the clan.", chat.Find("Row5/System/Text").GetComponent<UILabel>().text);

        // The donate button shows on the 202 request, and ClickDonate sends donate with that
        // chat's id, 3. The 203 request's button is off, and its deactive click toasts a lack of
        // cards.
        Assert.True(chat.Find("Row3/Request/BtnDonate").gameObject.activeSelf);
        chat.Find("Row3").GetComponent<InfiniteItemChatClan>().ClickDonate();
        Assert.Equal(3, (long)Sent("donate")["chatId"]);

        Assert.False(chat.Find("Row4/Request/BtnDonate").gameObject.activeSelf);
        chat.Find("Row4").GetComponent<InfiniteItemChatClan>().ClickDonateDeactive();
        Wait(0.2f);
        Assert.Equal(new[] { "You do not have enough cards to donate." }, Toasts());
    }

    [Fact]
    public void InviteListsTheFriendsSentBackAndSendsTheChosenOneOrSaysThereAreNone()
    {
        CacheGame.SetSpaceShipUserSelected((int)AircraftTypeEnum.TwilightX);
        PlayerPrefs.SetInt("BettingAmountPvP2v2", 500);
        OpenHome();
        GameObject popup = Popup("InviteFriends2v2Popup");
        PopupInviteFriends2v2 invite = popup.GetComponent<PopupInviteFriends2v2>();
        popup.SetActive(true);
        // Activating the popup sends a my_friends request, read here before the server replies.
        Sent("my_friends");

        // Two friends fill Friend1 and Friend2 only; Friend3 stays off and the no-friends label
        // stays hidden.
        server.Send("my_friends", new { status = 0, total = 2, friends = new[] { new { code = "301" }, new { code = "302" } } });
        Until(() => popup.transform.Find("Friends/Grid/Friend2").gameObject.activeSelf);
        Assert.Equal("302", popup.transform.Find("Friends/Grid/Friend2/Code").GetComponent<UILabel>().text);
        Assert.False(popup.transform.Find("Friends/Grid/Friend3").gameObject.activeSelf);
        Assert.False(invite.lNoFriends.activeSelf);

        popup.transform.Find("Friends/Grid/Friend2").GetComponent<ItemFriend2v2>().OnClick();
        // The invite carries the picked friend's code 302, the selected ship's enum value and the
        // 500 bet cached under BettingAmountPvP2v2.
        invite.bSend();
        Newtonsoft.Json.Linq.JObject sent = Sent("coop_pvp_invite");
        Assert.Equal("302", (string)sent["code"]);
        Assert.Equal((int)AircraftTypeEnum.TwilightX, (int)sent["aircraft"]);
        Assert.Equal(500, (int)sent["bet"]);

        server.Send("my_friends", new { status = 0, total = 0, friends = new object[0] });
        Until(() => invite.lNoFriends.activeSelf);

        // With TypeMemberClan -1 the clan tab shows no-clan at once. Once a clan with id 9 is
        // cached, it requests clan_member for 9, and an empty reply shows no-clan while no-friends
        // stays hidden.
        invite.bClan();
        Assert.True(invite.lNoClan.activeSelf);
        invite.bFriends();
        CachePvp.TypeMemberClan = 1;
        CachePvp.PlayerClan = new PlayerClan { id = 9, type = 1 };
        invite.bClan();
        Assert.Equal(9, (int)Sent("clan_member")["clanId"]);
        server.Send("clan_member", new { members = new object[0] });
        Until(() => invite.lNoClan.activeSelf);
        Assert.False(invite.lNoFriends.activeSelf);
    }
}
