/*
 * Builds the home screen's sub-panels as trees of new GameObjects: the loadout panel, the
 * skill-rank panel, the two-tab 2v2 invite popup and the clan chat list. Each builder creates
 * children under a given parent with Make, or with Hidden when they must start inactive. It then
 * adds UI components and hands them to the owning behaviour, either by direct assignment or
 * through EngineLoop.SetField with a field name string. FriendList and ChatRow build the repeated
 * rows for the invite tabs and the chat list. ClanChat alone passes no parent and returns the
 * object it creates.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    static void Loadout(GameObject home)
    {
        GameObject panel = Make("Loadout", home);
        SelectDeviceHandler handler = panel.AddComponent<SelectDeviceHandler>();
        GameObject aircraft = Make("Aircraft", panel);
        // AircraftAnimations is added and given its sprite in one statement; the next statement
        // reads it back with GetComponent, so this order must hold or the handler would receive
        // null.
        EngineLoop.SetField(aircraft.AddComponent<AircraftAnimations>(), "sAircraft", aircraft.AddComponent<UISprite>());
        EngineLoop.SetField(handler, "aircraftAnimations", aircraft.GetComponent<AircraftAnimations>());
        GameObject wing = Make("Wing", panel);
        EngineLoop.SetField(wing.AddComponent<WingAnimations>(), "sWing", wing.AddComponent<UISprite>());
        EngineLoop.SetField(handler, "wingAnimations", wing.GetComponent<WingAnimations>());
        // Each string serves both as the child's name and as the handler field it fills, so
        // renaming one means renaming both.
        foreach (string sprite in new[] { "leftWingmanIcon", "rightWingmanIcon", "btnWingBG" })
        {
            EngineLoop.SetField(handler, sprite, Make(sprite, panel).AddComponent<UISprite>());
        }
        // These seven markers and indicators are created inactive and are handed to the handler as
        // GameObjects, not components.
        foreach (string mark in new[] { "sNotify", "aircraftArrow", "leftWingmanArrow", "rightWingmanArrow", "wingArrow", "extraLevelUI", "eventUI" })
        {
            EngineLoop.SetField(handler, mark, Hidden(mark, panel));
        }
        Fields(handler, panel, "lHaveToUseExtra", "lHaveToUseEvent");
    }

    static void SkillPanel(GameObject home)
    {
        GameObject panel = Hidden("PanelSkill", home);
        PanelSkillUIManager skills = panel.AddComponent<PanelSkillUIManager>();
        // Order matters: ranks[i] and sprites[i] stay aligned, so index 1 gives the object
        // "SkillB" and fills the field sRankB.
        string[] ranks = { "C", "B", "A", "S", "SS", "SSS" };
        UISprite[] sprites = Array.ConvertAll(ranks, rank => Make("Skill" + rank, panel).AddComponent<UISprite>());
        for (int i = 0; i < ranks.Length; i++)
        {
            EngineLoop.SetField(skills, "sRank" + ranks[i], sprites[i]);
        }
        // The same array is also handed over whole, so the individual rank fields and skillSprites
        // refer to the same sprites.
        EngineLoop.SetField(skills, "skillSprites", sprites);
        // One mask per skill sprite, parented to that sprite's object, so skillMasks follows the
        // same C-to-SSS order.
        EngineLoop.SetField(skills, "skillMasks", Array.ConvertAll(sprites, sprite => Make("Mask", sprite.gameObject).AddComponent<UISprite>()));
        // The info panel starts hidden; the active icon, circle and labels below are all its
        // children.
        GameObject info = Hidden("SkillInfo", panel);
        EngineLoop.SetField(skills, "panelSkillInfo", info);
        EngineLoop.SetField(skills, "sActiveIcon", Make("ActiveIcon", info).AddComponent<UISprite>());
        EngineLoop.SetField(skills, "circleAround", Make("CircleAround", info));
        Fields(skills, info, "lSkillName", "lRankInfo", "lDes");
    }

    static void InviteFriends2v2(GameObject popup)
    {
        PopupInviteFriends2v2 invite = popup.AddComponent<PopupInviteFriends2v2>();
        invite.gFriends = Make("Friends", popup);
        invite.gClan = Make("Clan", popup);
        // Only the friends grid's transform is kept as listWrap; the clan grid's return value is
        // discarded, though the grid stays reachable under gClan.
        invite.listWrap = FriendList(invite.gFriends, false).transform;
        FriendList(invite.gClan, true);
        invite.sBtnFriends = Make("BtnFriends", popup).AddComponent<UISprite>();
        invite.lBtnFriends = Make("Label", invite.sBtnFriends.gameObject).AddComponent<UILabel>();
        invite.sBtnClan = Make("BtnClan", popup).AddComponent<UISprite>();
        invite.lBtnClan = Make("Label", invite.sBtnClan.gameObject).AddComponent<UILabel>();
        // Loading and empty-list indicators start inactive.
        invite.fxloading = Hidden("Loading", popup);
        invite.lNoFriends = Hidden("NoFriends", popup);
        invite.lNoClan = Hidden("NoClan", popup);
    }

    static GameObject FriendList(GameObject tab, bool clan)
    {
        GameObject grid = Make("Grid", tab);
        ListFriends2v2 list = grid.AddComponent<ListFriends2v2>();
        // The clan flag is the only difference between the two tabs' lists.
        EngineLoop.SetField(list, "clan", clan);
        List<ItemFriend2v2> rows = new List<ItemFriend2v2>();
        // Exactly three hidden rows, Friend1 to Friend3, each with a Code label and an inactive
        // Selected marker.
        for (int i = 1; i <= 3; i++)
        {
            GameObject row = Hidden("Friend" + i, grid);
            ItemFriend2v2 item = row.AddComponent<ItemFriend2v2>();
            EngineLoop.SetField(item, "lCode", Make("Code", row).AddComponent<UILabel>());
            EngineLoop.SetField(item, "selected", Hidden("Selected", row));
            rows.Add(item);
        }
        EngineLoop.SetField(list, "rows", rows);
        return grid;
    }

    static GameObject ClanChat()
    {
        GameObject chat = Make("ClanChat", null);
        InfiniteListChatClanPopulator populator = chat.AddComponent<InfiniteListChatClanPopulator>();
        // The scroll view sits on the same object as the populator and the UIPanel.
        populator.draggablePanel = chat.AddComponent<UIScrollView>();
        populator.padding = 10f;
        UIPanel panel = chat.AddComponent<UIPanel>();
        List<InfiniteItemChatClan> rows = new List<InfiniteItemChatClan>();
        // Five hidden rows, Row1 to Row5; every row is given the same populator and panel.
        for (int i = 1; i <= 5; i++)
        {
            rows.Add(ChatRow(Hidden("Row" + i, chat), populator, panel));
        }
        EngineLoop.SetField(populator, "rows", rows);
        return chat;
    }

    /// <summary>
    /// Each chat row carries three alternative layouts under one row object: a chat message, a
    /// donation request and a system line.
    /// </summary>
    static InfiniteItemChatClan ChatRow(GameObject row, InfiniteListChatClanPopulator populator, UIPanel panel)
    {
        InfiniteItemChatClan item = row.AddComponent<InfiniteItemChatClan>();
        item.listPopulator = populator;
        item.panel = panel;
        item.boxCollider = row.AddComponent<BoxCollider>();
        // The child names "Background" and "Text" appear under both Chat and Request; they stay
        // distinct because their parents differ.
        item.gChat = Make("Chat", row);
        item.sBackground = Make("Background", item.gChat).AddComponent<UISprite>();
        item.sAvatar = Make("Avatar", item.gChat).AddComponent<UI2DSprite>();
        item.smallFrame = Make("SmallFrame", item.gChat);
        item.lName = Make("Name", item.gChat).AddComponent<UILabel>();
        item.lText = Make("Text", item.gChat).AddComponent<UILabel>();
        item.gRequest = Make("Request", row);
        item.sItemRequest = Make("Item", item.gRequest).AddComponent<UISprite>();
        item.sBackgroundRequest = Make("Background", item.gRequest).AddComponent<UISprite>();
        item.sBackgroundBar = Make("Bar", item.gRequest).AddComponent<UISprite>();
        item.gButtonDonate = Make("BtnDonate", item.gRequest);
        item.gButtonDonateDeactive = Make("BtnDonateDeactive", item.gRequest);
        item.lTextRequest = Make("Text", item.gRequest).AddComponent<UILabel>();
        item.lYouHaveValue = Make("YouHave", item.gRequest).AddComponent<UILabel>();
        item.lBarValue = Make("BarValue", item.gRequest).AddComponent<UILabel>();
        item.gSystem = Make("System", row);
        item.lTextSystem = Make("Text", item.gSystem).AddComponent<UILabel>();
        item.lDateSystem = Make("Date", item.gSystem).AddComponent<UILabel>();
        // The donate and medal effects start inactive, and each gets its own alpha and position
        // tween pair on the same object.
        GameObject effect = Hidden("DonateEffect", row);
        item.tweenAlphaEffect = effect.AddComponent<TweenAlpha>();
        item.tweenPositionEffect = effect.AddComponent<TweenPosition>();
        GameObject medal = Hidden("MedalEffect", row);
        item.tweenAlphaEffectMedal = medal.AddComponent<TweenAlpha>();
        item.tweenPositionEffectMedal = medal.AddComponent<TweenPosition>();
        item.lIncreaseMedal = Make("IncreaseMedal", medal).AddComponent<UILabel>();
        return item;
    }
}
