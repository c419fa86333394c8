/*
 * Persistent hub for popups. A few popups are GameObjects wired in the inspector and toggled
 * directly, with their labels filled from arguments or from cachedPlayer. The rest are reached by
 * string name through the PopupList, whose Show, Hide, IsActive, Find and ChangeDepth calls all
 * take that name. It also keeps per-board click timestamps in clickTimes, measured with
 * Time.realtimeSinceStartup, which nine trios of GetAvailableClick, ResetClick and
 * GetSecondsClickPassed wrappers read and write.
 */
using System.Collections.Generic;
using DorleNoGame.Tools;
using Mp.Pvp;
using UnityEngine;
using ZenveZa;

public class PopupManager : PersistentSingleton<PopupManager>
{
    public bool isTest;
    /// <summary>
    /// Must be set before ShowInvitePopup, whose label reads its code; HideInvitePopup(false) is
    /// the only place in this class that clears it.
    /// </summary>
    public Player cachedPlayer;
    /// <summary>
    /// ShowRanking sets 0 and ShowRankingPVP sets 1; both open the same RankingPopup name, and this
    /// field is the only thing they set differently.
    /// </summary>
    public int typeRank;
    public bool goToTournament;
    public bool goTo2v2;

    [SerializeField]
    GameObject chatWorldPopup;

    [SerializeField]
    GameObject chatWorld;

    [SerializeField]
    GameObject syncPopup;

    [SerializeField]
    UILabel lSyncPlayerCode;

    [SerializeField]
    GameObject invitePopup;

    [SerializeField]
    UILabel lInvitePlayerCode;

    [SerializeField]
    UILabel lInviteBet;

    [SerializeField]
    GameObject claimPopup;

    [SerializeField]
    UILabel lClaimItems;

    [SerializeField]
    GameObject toast;

    [SerializeField]
    UILabel lToast;

    [SerializeField]
    GameObject textRunningPopup;

    [SerializeField]
    UILabel lTextRunning;

    /// <summary>
    /// Every popup below that is not a direct field is reached through this container by name, for
    /// example NotifyPopup.
    /// </summary>
    [SerializeField]
    PopupList popups;

    /// <summary>
    /// Maps a board key to the realtimeSinceStartup value stored by ResetClick; an absent key means
    /// that board has never been reset.
    /// </summary>
    readonly Dictionary<string, float> clickTimes = new Dictionary<string, float>();

    /// <summary>
    /// player must be non-null, since its code fills lSyncPlayerCode.
    /// </summary>
    public void ShowSyncPopup(Player player, string token)
    {
        syncPopup.SetActive(true);
        lSyncPlayerCode.text = player.code;
    }

    public bool IsSyncPopupActive()
    {
        return syncPopup.activeSelf;
    }

    /// <summary>
    /// Reads chatWorld, a separate object from the chatWorldPopup that the next two methods toggle.
    /// </summary>
    public bool IsChatWorldPopupActive()
    {
        return chatWorld.activeSelf;
    }

    public void ShowChatWorldPopup()
    {
        // The null check makes Show and Hide no-ops when chatWorldPopup is not assigned.
        if (chatWorldPopup != null)
        {
            chatWorldPopup.SetActive(true);
        }
    }

    public void HideChatWorldPopup()
    {
        if (chatWorldPopup != null)
        {
            chatWorldPopup.SetActive(false);
        }
    }

    /// <summary>
    /// Shows cachedPlayer's code rather than an argument, so cachedPlayer must be set first; bet is
    /// printed as a plain integer, e.g. 500 becomes "500".
    /// </summary>
    public void ShowInvitePopup(int mode, int bet)
    {
        invitePopup.SetActive(true);
        lInvitePlayerCode.text = cachedPlayer.code;
        lInviteBet.text = bet.ToString();
    }

    /// <summary>
    /// The default keeps cachedPlayer; pass false to drop it.
    /// </summary>
    public void HideInvitePopup(bool keepCachedPlayer = true)
    {
        invitePopup.SetActive(false);
        if (!keepCachedPlayer)
        {
            cachedPlayer = null;
        }
    }

    public bool IsInvitePopupActive()
    {
        return invitePopup.activeSelf;
    }

    /// <summary>
    /// Hides the invite with the default, so cachedPlayer survives the move to the PVPMain scene,
    /// as does this object through PersistentSingleton.
    /// </summary>
    public void GoToPVP()
    {
        HideInvitePopup();
        LoadingSceneManager.Instance.LoadSceneHomeUI("PVPMain");
    }

    public void ShowToast(string text)
    {
        toast.SetActive(true);
        lToast.text = text;
        // The toast turns itself off through the Delay helper after a 1.5 delay; lToast keeps the
        // last text.
        this.Delay(1.5f, () => toast.SetActive(false), true);
    }

    public void ShowClaimPopup(List<ItemVolumeFalconMail> items, string source, bool isVideo, bool isDouble)
    {
        claimPopup.SetActive(true);
        // Writes one line per item as key, " x", value: items (3,100) and (7,2) give "3 x100" and
        // "7 x2" on two lines. An empty list gives an empty label, and a null list throws.
        lClaimItems.text = string.Join("\n", items.ConvertAll(item => item.key + " x" + item.value));
    }

    public bool IsClaimPopupActive()
    {
        return claimPopup.activeSelf;
    }

    public void ShowNotifyPopup(long id, string url, string message, string urlImage, int type, List<PromotionItem> promotions)
    {
        popups.Show("NotifyPopup");
        // Show runs before Find, and then the named popup's PopupNotify component receives all six
        // values.
        popups.Find("NotifyPopup").GetComponent<PopupNotify>().SetUrl(id, url, message, urlImage, type, promotions);
    }

    public bool IsNotifyPopupActive() { return popups.IsActive("NotifyPopup"); }
    public void HideNotifyPopup() { popups.Hide("NotifyPopup"); }

    public bool IsForceUpdatePopupActive() { return popups.IsActive("ForceUpdatePopup"); }
    /// <summary>
    /// isMaintain picks the maintenance message, otherwise the force-update message; both come from
    /// I2 localization.
    /// </summary>
    public void ShowForceUpdatePopup(bool isMaintain) { popups.Show("ForceUpdatePopup", isMaintain ? I2.Loc.ScriptLocalization.msg_server_maintain : I2.Loc.ScriptLocalization.msg_force_update); }
    public void HideForceUpdatePopup() { popups.Hide("ForceUpdatePopup"); }

    public bool IsVipPopupActive() { return popups.IsActive("VipPopup"); }
    public void ChangePopupVipDepth(int depth) { popups.ChangeDepth("VipPopup"); }

    public void ShowVipPopup(bool openFromHome)
    {
        // The static flag is set before Show, so it is already in place when the popup opens.
        PopupVip.OpenFromHome = openFromHome;
        popups.Show("VipPopup");
    }

    public void HideVipPopup() { popups.Hide("VipPopup"); }

    public bool IsVipInfoActive() { return popups.IsActive("VipInfo"); }
    public void HideVipInfo() { popups.Hide("VipInfo"); }

    public bool IsCongratulationVipActive() { return popups.IsActive("CongratulationVip"); }
    public void HideCongratulationVip() { popups.Hide("CongratulationVip"); }

    public bool IsPVP2V2PopupActive() { return popups.IsActive("PVP2V2Popup"); }
    public void ShowPVP2V2Popup() { popups.Show("PVP2V2Popup"); }

    public bool IsTournamentPopupActive() { return popups.IsActive("TournamentPopup"); }
    public void ShowTournamentPopup() { popups.Show("TournamentPopup"); }
    public void HideTournamentPopup() { popups.Hide("TournamentPopup"); }

    public bool IsVideoRewardPopupActive() { return popups.IsActive("VideoRewardPopup"); }
    public void HideVideoRewardPopup() { popups.Hide("VideoRewardPopup"); }

    public bool IsRankingPopupActive() { return popups.IsActive("RankingPopup"); }
    public void HideRankingPopup() { popups.Hide("RankingPopup"); }

    public void ShowRanking(bool openFromHome)
    {
        typeRank = 0;
        popups.Show("RankingPopup");
    }

    public void ShowRankingPVP(bool openFromHome)
    {
        typeRank = 1;
        popups.Show("RankingPopup");
    }

    public bool IsRegisterPopupActive() { return popups.IsActive("RegisterPopup"); }
    /// <summary>
    /// from is handed to PopupList.Show as the popup's extra argument.
    /// </summary>
    public void ShowRegisterPopup(string from) { popups.Show("RegisterPopup", from); }
    public void HideRegisterPopup() { popups.Hide("RegisterPopup"); }
    public void ChangeDepthRegisterPopup() { popups.ChangeDepth("RegisterPopup"); }

    public bool IsProfilePopupActive() { return popups.IsActive("ProfilePopup"); }
    public void ShowProfilePopup() { popups.Show("ProfilePopup"); }
    public bool IsProfilePopupOnTopActive() { return popups.IsActive("ProfilePopupOnTop"); }

    public bool IsClanPopupActive() { return popups.IsActive("ClanPopup"); }
    public bool IsGloryChestPopupActive() { return popups.IsActive("GloryChestPopup"); }
    public bool IsFollowPopupActive() { return popups.IsActive("FollowPopup"); }
    public bool IsFriendsRequestPopupActive() { return popups.IsActive("FriendsRequestPopup"); }
    public bool IsMailPopupActive() { return popups.IsActive("MailPopup"); }
    public bool IsSelectAircraftPopupActive() { return popups.IsActive("SelectAircraftPopup"); }
    public bool IsSelectWingmanPopupActive() { return popups.IsActive("SelectWingmanPopup"); }
    public bool IsSelectWingPopupActive() { return popups.IsActive("SelectWingPopup"); }
    public bool IsSelectCardTypePopupActive() { return popups.IsActive("SelectCardTypePopup"); }

    public bool IsLiveScorePopupActive() { return popups.IsActive("LiveScorePopup"); }
    public void HideLiveScorePopup() { popups.Hide("LiveScorePopup"); }

    public bool IsBonusRewardPopupActive() { return popups.IsActive("BonusRewardPopup"); }
    public void HideBonusRewardPopup() { popups.Hide("BonusRewardPopup"); }

    public void HideInviteFriends2v2Popup() { popups.Hide("InviteFriends2v2Popup"); }

    public bool IsBuyTicketPopupActive() { return popups.IsActive("BuyTicketPopup"); }
    public void HideBuyTicketPopup() { popups.Hide("BuyTicketPopup"); }

    public void ShowTextRunningPopup(string text, float speed, int loop, string link)
    {
        textRunningPopup.SetActive(true);
        lTextRunning.text = text;
    }

    /// <summary>
    /// Each trio below wraps one board key around GetAvailableClick, ResetClick and
    /// GetSecondsClickPassed, all on clickTimes; the key string must match within a trio, e.g.
    /// "World2v2".
    /// </summary>
    public bool GetAvailableClickWorld() { return GetAvailableClick("World"); }
    public void ResetClickWorld() { ResetClick("World"); }
    public double GetSecondsClickWorldPassed() { return GetSecondsClickPassed("World"); }

    public bool GetAvailableClickWorld2v2() { return GetAvailableClick("World2v2"); }
    public void ResetClickWorld2v2() { ResetClick("World2v2"); }
    public double GetSecondsClickWorldPassed2v2() { return GetSecondsClickPassed("World2v2"); }

    public bool GetAvailableClickWorldPVP() { return GetAvailableClick("WorldPVP"); }
    public void ResetClickWorldPVP() { ResetClick("WorldPVP"); }
    public double GetSecondsClickWorldPassedPVP() { return GetSecondsClickPassed("WorldPVP"); }

    public bool GetAvailableClickLocal() { return GetAvailableClick("Local"); }
    public void ResetClickLocal() { ResetClick("Local"); }
    public double GetSecondsClickLocalPassed() { return GetSecondsClickPassed("Local"); }

    public bool GetAvailableClickLocal2v2() { return GetAvailableClick("Local2v2"); }
    public void ResetClickLocal2v2() { ResetClick("Local2v2"); }
    public double GetSecondsClickLocalPassed2v2() { return GetSecondsClickPassed("Local2v2"); }

    public bool GetAvailableClickLocalPVP() { return GetAvailableClick("LocalPVP"); }
    public void ResetClickLocalPVP() { ResetClick("LocalPVP"); }
    public double GetSecondsClickLocalPassedPVP() { return GetSecondsClickPassed("LocalPVP"); }

    public bool GetAvailableClickFacebook() { return GetAvailableClick("Facebook"); }
    public void ResetClickFacebook() { ResetClick("Facebook"); }
    public double GetSecondsClickFacebookPassed() { return GetSecondsClickPassed("Facebook"); }

    public bool GetAvailableClickFacebook2v2() { return GetAvailableClick("Facebook2v2"); }
    public void ResetClickFacebook2v2() { ResetClick("Facebook2v2"); }
    public double GetSecondsClickFacebookPassed2v2() { return GetSecondsClickPassed("Facebook2v2"); }

    public bool GetAvailableClickFacebookPVP() { return GetAvailableClick("FacebookPVP"); }
    public void ResetClickFacebookPVP() { ResetClick("FacebookPVP"); }
    public double GetSecondsClickFacebookPassedPVP() { return GetSecondsClickPassed("FacebookPVP"); }

    /// <summary>
    /// True only while the board has never been reset; nothing in this class removes a key, so
    /// after the first ResetClick it stays false.
    /// </summary>
    bool GetAvailableClick(string board)
    {
        return !clickTimes.ContainsKey(board);
    }

    /// <summary>
    /// Overwrites any earlier time, which restarts the count; realtimeSinceStartup keeps counting
    /// when Time.timeScale is zero.
    /// </summary>
    void ResetClick(string board)
    {
        clickTimes[board] = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// Throws KeyNotFoundException unless ResetClick ran for this board. Example: a reset at 100.0
    /// with the clock now at 130.5 gives 30.5 seconds.
    /// </summary>
    double GetSecondsClickPassed(string board)
    {
        return Time.realtimeSinceStartup - clickTimes[board];
    }
}
