public class EventName
{
    public enum ChangeProperties
    {
        UpdatePlayerInfo,
        DisconnectFromServer,
        ChangeVip
    }
    public const string VIDEO_GIFT = "video_gift";
    public const string GLORY_CHEST = "glory_chest";
    public const string POPUP_MAIL = "popup_mail";
    public const string POPUP_TOURNAMENT = "popup_tournament";
    public const string PVP_REWARD = "pvp_reward";
    public const string GIFT_CODE = "gift_code";
    public const string CLAN_DONATE = "clan_donate";
    /// <summary>
    /// Send from:ClanShopScreen
    /// Receive in: Bag Screen
    /// </summary>
    public const string CLAN_SHOP_BUY_ITEM = "clan_shop_buy_item";
    /// <summary>
    /// Send from:MoreScreen
    /// Receive in: PvpChestPanel
    /// </summary>
    public const string PROMOTE_EVENT_NAME = "promote_event_ver1_drone6";
    /// <summary>
    /// Send from: Popup Tournament 2v2
    /// Receive in: Bag Screen
    /// </summary>
    public const string POPUP_TOURNAMENT_2V2 = "popup_tournament_2v2";

    public enum LoadMailBox
    {
        /// <summary>
        /// Send from: CSGetMailBox.cs
        /// Receive in: Mail , PopupManager.cs, Pvp
        /// </summary>
        LoadedMailBox,
        /// <summary>
        /// Send from: DailyQuestManager.cs, Mail, PopupManager
        /// Receive in: PopupManager.cs
        /// </summary>
        ChangeNewMailNumber,
    }
    public enum LoadProfile
    {
        /// <summary>
        /// Send from : OtherProfileScreen
        /// Receive from: CSOtherProfile
        /// </summary>
        LoadProfile,
        /// <summary>
        /// Send from : UIProfileScreen.cs, Clan
        /// Receive from: CSOtherProfile
        /// </summary>
        LoadProfileLocal,
        /// <summary>
        /// Send from: CSOtherProfile
        /// Receive from: OtherProfileScreen, UIProfileScreen.cs
        /// </summary>
        LoadedProfile,
        /// <summary>
        /// Send from: CSOtherProfile, CSRefreshAvatar
        /// Receive from: OtherProfileScreen
        /// </summary>
        RefreshAvatar,
        /// <summary>
        /// Send from: OtherProfileScreen;
        /// Receive from: CSListOtherFriends
        /// </summary>
        LoadListFriends,
        /// <summary>
        /// Send from: CSListOtherFriends
        /// Receive from: OtherProfileScreen;
        /// </summary>
        LoadedListFriends,
        LoadFriendshipStatus,
        /// <summary>
        /// Send from : OtherProfileScreen; FriendshipManager;
        /// Receive from: CSFriendRequest
        /// </summary>
        LoadFriendRequest,
        /// <summary>
        /// Send from : OtherProfileScreen; FriendshipManager
        /// Receive from: CSFollow
        /// </summary>
        LoadFollow,
        /// <summary>
        /// Send from: CSFriendRequest
        /// Receive from: OtherProfileScreen; FriendshipManager
        /// </summary>
        LoadedFriendRequest,
        /// <summary>
        /// Send from: CSFollow
        /// Receive from: OtherProfileScreen; FriendshipManager
        /// </summary>
        LoadedFollow,
        /// <summary>
        /// Send to:UIProfileScreen, FriendshipManager
        /// </summary>
        RequestFriend,
        /// <summary>
        /// Send to: UIProfileScreen, FriendshipManager
        /// </summary>
        FollowFriend,
        /// <summary>
        /// Send to: UIProfileScreen, FriendshipManager
        /// </summary>
        UnfollowFriend,
        LoadFriendshipStats,
        Unfriend,
    }
    public enum PVP
    {
        StartGamePVP,
        InvitePVP,
        InvitePVPConfirm,
        SessionRewardedInfo,
        SessionRewardedClaim,
        CoopRoomInfo,

        /// <summary>
        /// Client gửi request Invite
        /// </summary>
        CSCoopPVPInvite,
        /// <summary>
        /// Server gửi Responce Invite
        /// </summary>
        SCCoopPVPInvite,
        /// <summary>
        /// Client gửi request confirm accept
        /// </summary>
        CSCoopPvPConfirm,
        /// <summary>
        /// Server gửi responce confirm accept
        /// </summary>
        SCCoopPvPConfirm,
        /// <summary>
        /// Client gửi request Ready
        /// </summary>
        CSCoopPvPReady,
        /// <summary>
        /// Server gửi responce Ready
        /// </summary>
        SCCoopPvPReady,
        /// <summary>
        /// Client gửi request respond to leave
        /// </summary>
        CSCoopPvPOut,
        /// <summary>
        /// client nhận responce leave
        /// </summary>
        SCCoopPvPOut,
        /// <summary>
        /// Client gửi yêu cầu bị chết
        /// </summary>
        CSCoopPvPDied,
        /// <summary>
        /// Client nhận request die
        /// </summary>
        SCCoopPvPDied,

        StartGamePVP2v2,

        /// <summary>
        /// MessageType in 2v2. To announce other player in your room when you finish the match.
        /// </summary>
        SCCoopPvPRematch,

        /// <summary>
        /// Send to: PopupTournmentPVP Script
        /// Recei from: Server
        /// </summary>
        CoopPvPTournamentInfo,
        CoopPvPSeasonRewardedInfo,
        CoopPvPSeasonRewardedClaim,
        CoopPvPEnemyDie,
    }
    public enum PopupExtra
    {
        GoToPVP,
        DisablePopupExtra
    }
    public enum RandomShop
    {
        MyRandomShop,
        RandomShopReset,
        RandomShopBuyItem
    }
    public enum RoyaltyPack
    {
        BuyRoyaltyPack,
        GetRoyaltyPackInfo,
        RoyaltyPackOpenChest
    }
    public enum Shop
    {
        MyShop,
        ShopReset,
        ShopBuyItem
    }
    public enum UIHome
    {
        SetTurnOnTeamSCClientConfig,
        GiftCode
    }
    public enum UDP
    {
        /// <summary>
        /// Client gửi active skill của 2v2.
        /// </summary>
        ActiveSkill2v2,
        /// <summary>
        /// Server gửi Invite đến Client để đến màn hình Add PowerUp. 
        /// </summary>
        AddPowerUp,
    }
    public enum WatchVideo
    {
        WatchVideo
    }
    public enum SyncData
    {
        NoSync,
        SyncFromClientToServer,
        SyncFromServerToClient,
        StopCoroutineWait
    }
    public enum LoginFacebook
    {
        /// <summary>
        /// LoginFacebook -> PopupManager, InfoPlayerHomeScreen
        /// </summary>
        LoggedFacebook,
        /// <summary>
        /// LoadLeaderboard -> CSGetListFriends
        /// </summary>
        CheckFriends
    }
    public enum SelectLevelEvent
    {
        SelectLvEvent,
        SelectLvEventInfo,
        SelectLvEventTicket
    }
    /// <summary>
    /// For Tournament and Master League
    /// </summary>
    public enum Tournament
    {
        MegaTournament,
        MegaTournamentInfo,
        MegaTournamentClaim,
        MegaTournamentUnlockBonus,
        RefreshSelected
    }
    public enum TeamMail
    {
        ClickContent,
        SentMail
    }
    public enum Clan
    {
        /// <summary>
        /// Send from: DailyQuestManager.cs and NotifyScreen.cs 
        /// Receive in: PopupManager.cs
        /// </summary>
        ChangeNewMemberClan,
        LoadJoinRequest,
        LoadedJoinRequest,
        LoadSearchClan,
        LoadedSearchClan,
        LoadChat,
        LoadedChat,
        LoadedChatError,
        InputChatSubmitClan,
        InputChatSubmitWorld,
        LoadMyClan,
        LoadedMyClan,
        LoadedSuggestClan,
        LoadedSuggestClanForList,
        RequestedJoinClan,
        RequestedJoinClanError,
        CreatedClan,
        LeaveClan,
        KickClan,
        ConfirmJoinRequest,
        ConfirmJoinRequestError,
        LoadClanInvite,
        LoadedClanInvite,
        LoadedClanInfo,
        AcceptClanInvitation,
        AcceptedClanInvitation,
        RejectClanInvitation,
        RejectedClanInvitation,
        MyClanRequest,
        ClanInvitation,
        PlayerInfo,
        GrantViceMaster,
        RevokeViceMaster,
        GrantMaster,
        LoadListClanTopWorld,
        LoadedListClanTopWorld,
        EditedClan,
        ClanMember,
        ClanInfo,
        /// <summary>
        /// Donate
        /// </summary>
        RequestItem,
        DonateRequest,
        CSDonate,
        SCDonate,
        DonateLog,
        DonateNotify,
        DonateQueue,
        /// <summary>
        /// Send from: Player -> ClanChatScreen.cs
        /// Receive in: Clan Request -> ClanInformationScreen.cs, ClanDonateInfoScreen.cs, InputWorldChatScreen.cs
        /// </summary>
        ShowButtonRequestChat,
        /// <summary>
        /// Send from: Player -> ClanChatScreen.cs
        /// Receive in: Clan Request -> ClanInformationScreen.cs, ClanDonateInfoScreen.cs, InputWorldChatScreen.cs
        /// </summary>
        ChangeTopChat,
        /// <summary>
        /// Send from: Player -> ClanChatScreen.cs
        /// Receive in: Clan Request -> ClanInformationScreen.cs, ClanDonateInfoScreen.cs, InputWorldChatScreen.cs
        /// </summary>
        ChangeBottomChat,
        ChangeMedal,
    }
    public enum LoadLeaderboard
    {
        LoadWorldRank,
        LoadedWorldRank,
        LoadedCacheWorldRank,
        LoadLocalRank,
        LoadedLocalRank,
        LoadedCacheLocalRank,
        LoadFacebookRank,
        LoadedFacebookRank,
        LoadedCacheFacebookRank,
        LoadWorldMegaRank,
        LoadedWorldMegaRank,
        LoadedCacheWorldMegaRank,
        LoadLocalMegaRank,
        LoadedLocalMegaRank,
        LoadedCacheLocalMegaRank,
        LoadFacebookMegaRank,
        LoadedFacebookMegaRank,
        LoadedCacheFacebookMegaRank
    }
    public enum LiveScore
    {
        LoadListRoom,
        LoadedListRoom,
        LoadedRoomInfo
    }
    public enum GloryChest
    {
        CloseSelectLevel,
        TournamentInfo,
        TournamentClaim,
        LoadTournamentInfo
    }
    public enum InvitePopup
    {
        ShowInviteButton,
        PressInviteButton,
        ShowInvitePopup
    }
}
