using System.Collections.Generic;
using DorleNoGame.Tools;
using Mp.Pvp;
using UnityEngine;
using ZenveZa;

public class PopupManager : PersistentSingleton<PopupManager>
{
    public bool isTest;
    public Player cachedPlayer;
    public int typeRank;

    [SerializeField]
    GameObject chatWorldPopup;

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

    readonly Dictionary<string, float> clickTimes = new Dictionary<string, float>();

    public void ShowSyncPopup(Player player, string token)
    {
        syncPopup.SetActive(true);
        lSyncPlayerCode.text = player.code;
    }

    public void HideChatWorldPopup()
    {
        if (chatWorldPopup != null)
        {
            chatWorldPopup.SetActive(false);
        }
    }

    public void ShowInvitePopup(int mode, int bet)
    {
        invitePopup.SetActive(true);
        lInvitePlayerCode.text = cachedPlayer.code;
        lInviteBet.text = bet.ToString();
    }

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

    public void GoToPVP()
    {
        HideInvitePopup();
        LoadingSceneManager.Instance.LoadSceneHomeUI("PVPMain");
    }

    public void ShowToast(string text)
    {
        toast.SetActive(true);
        lToast.text = text;
        this.Delay(1.5f, () => toast.SetActive(false), true);
    }

    public void ShowClaimPopup(List<ItemVolumeFalconMail> items, string source, bool isVideo, bool isDouble)
    {
        claimPopup.SetActive(true);
        lClaimItems.text = string.Join("\n", items.ConvertAll(item => item.key + " x" + item.value));
    }

    public void ShowTextRunningPopup(string text, float speed, int loop, string link)
    {
        textRunningPopup.SetActive(true);
        lTextRunning.text = text;
    }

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

    bool GetAvailableClick(string board)
    {
        return !clickTimes.ContainsKey(board);
    }

    void ResetClick(string board)
    {
        clickTimes[board] = Time.realtimeSinceStartup;
    }

    double GetSecondsClickPassed(string board)
    {
        return Time.realtimeSinceStartup - clickTimes[board];
    }
}
