/*
 * Drives the extra-modes menu. On enable it lays out the visible menu buttons, subscribes to
 * dispatcher messages, fills the player stat labels, sends server requests and starts an event
 * countdown. The mega and 2vs2 tournament replies set flags and countdown labels, then
 * RefreshPositionMenu moves running tournaments up the list. Each button handler checks network
 * reachability, server connection, unlock level and version config before it opens a popup or
 * scene. PvP entry takes two steps: the first click sends a can-play request and sets
 * waitFromServer, and the GoToPVP message then sets canGoToPVP and proceeds. OnDisable removes the
 * listeners and stops the coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using I2.Loc;
using System;
using JsonFx.Json;
using TCore;
using ZenveZa;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.Networking;
using ZBase.UI;
using UnityEngine.SceneManagement;
using DorleNoGame.Tools;
using System.Globalization;
using com.ootii.Messages;

public class PopupExtra : MonoBehaviour
{
    /// <summary>
    /// Set true by OnMegaTournament when the start time remaining is zero. RefreshPositionMenu
    /// reads it.
    /// </summary>
    bool isMegaTournamentStart;
    /// <summary>
    /// Set true by OnCoopPvPTournamentInfo when the reply state is 1. RefreshPositionMenu reads it.
    /// </summary>
    bool is2vs2TournamentStart;
    [SerializeField]
    private UILabel lHighestWave;
    public UILabel lWinrate;
    public UILabel lRank;
    [SerializeField]
    private GameObject popupLoadingPvP;
    public UILabel lProgress;
    public UI2DSprite sProgress;
    public GameObject sProgressBackground;
    public GameObject btnEvent;
    public UILabel lEventCountdown;
    public UIScrollView scrollView;
    public UILabel lEndIn;
    public UILabel lStartX4;
    public UILabel lClaimedInReward;
    public UILabel lEndIn2VS2;

    /// <summary>
    /// Holds the active children of the scroll view's first child, in child order. It is filled on
    /// the first OnEnable only. RefreshPositionMenu never moves index 0.
    /// </summary>
    private List<Transform> listMenu = new List<Transform>();
    /// <summary>
    /// Scratch vector reused for every local position. Only y varies per button.
    /// </summary>
    private Vector3 vt3;
    /// <summary>
    /// True from sending a can-play request until a DisablePopupExtra message or OnDisable.
    /// OnGoToPVP acts only while it is true, and OnClickBtnPvP won't resend while it is true.
    /// </summary>
    private bool waitFromServer = false;
    /// <summary>
    /// Set by OnGoToPVP and never cleared in this class, so later PvP clicks skip the server
    /// request.
    /// </summary>
    private bool canGoToPVP = false;
    private void OnEnable()
    {
        // Runs only while the list is empty, so buttons shown or hidden after the first enable are
        // not picked up. Each active child goes 250 below the previous one, starting at -300: the
        // first three land at -300, -550 and -800.
        if(listMenu.Count == 0)
        {
            int k = -300;
            int l = 0;
            for(int i = 0; i < scrollView.transform.GetChild(0).childCount; i++)
            {
                if(scrollView.transform.GetChild(0).GetChild(i).gameObject.activeSelf)
                {
                    listMenu.Add(scrollView.transform.GetChild(0).GetChild(i));
                    vt3.x = 0;
                    vt3.z = 0;
                    vt3.y = k;
                    listMenu[l].transform.localPosition = vt3;
                    l++;
                    k -= 250;
                }
            }
        }
        // Each listener is paired with a RemoveListener call in OnDisable that uses the same name,
        // handler and flag.
        MessageDispatcher.AddListener(EventName.PopupExtra.GoToPVP.ToString(), OnGoToPVP, true);
        MessageDispatcher.AddListener(EventName.PopupExtra.DisablePopupExtra.ToString(), OnDisablePopupExtra, true);
        MessageDispatcher.AddListener(EventName.Tournament.MegaTournament.ToString(), OnMegaTournament, true);
        MessageDispatcher.AddListener(EventName.PVP.CoopPvPTournamentInfo.ToString(), OnCoopPvPTournamentInfo, true);

        // Replace only fills a placeholder when the localized text contains the exact %{...}
        // token.
        lHighestWave.text = ScriptLocalization.highest_wave.Replace("%{wave_number}", CacheGame.GetMaxWavesEndlessReached() + "");
        lWinrate.text = ScriptLocalization.win_rate.Replace("%{percent_number}", CachePvp.GetWinrateText());
        lRank.text = ScriptLocalization.rank + ": " + CachePvp.Ranking;
        lEndIn.text = string.Empty;
        // The start and claimed labels are blanked here until OnMegaTournament fills them.
        lStartX4.color = Color.clear;
        lClaimedInReward.color = Color.white;
        lClaimedInReward.text = string.Empty;
        // These requests are sent after the listeners are added, so a reply that arrives through
        // the dispatcher has a handler waiting.
        new Mp.Pvp.CSExpendsion().Send();

        GetTournamentInfo();

        // If parsing fails, TryParse sets the out value to DateTime.MinValue, not DateTime.Now.
        // The comparison below is then true and the button is hidden.
        DateTime timeStartEvent = DateTime.Now;
        DateTime.TryParse(CacheFireBase.GetDayFinishEvent, out timeStartEvent);
        // The event button hides once either the cached server time or the local clock reaches the
        // parsed time.
        if (CachePvp.dateTime >= timeStartEvent || DateTime.Now >= timeStartEvent)
        {
            btnEvent.SetActive(false);
        }
        else
        {
            btnEvent.SetActive(true);
            DateTime timeFinishEvent = DateTime.Now;
            DateTime.TryParse(CacheFireBase.GetDayFinishEvent, out timeFinishEvent);
            // CountDownStartTime runs until the start time, then starts CountDownEndTime itself.
            if (CachePvp.dateTime < timeFinishEvent && DateTime.Now < timeFinishEvent)
            {
                StartCoroutine(CountDownStartTime());
            }
            else
            {
                StartCoroutine(CountDownEndTime());
            }
        }
    }

    /// <summary>
    /// Places buttons from index 1 onward, starting at -550 and stepping 250: first any started
    /// tournament buttons in list order, then all the others in list order. For example, with [A,
    /// B_Tournament, C, D] and the mega tournament running, B_Tournament goes to -550, C to -800
    /// and D to -1050.
    /// </summary>
    private void RefreshPositionMenu()
    {
        int k = -550;

        for(int j = 1; j < listMenu.Count; j++)
        {
            if((listMenu[j].name.Equals("B_Tournament") && isMegaTournamentStart) || (listMenu[j].name.Equals("B_2vs2") && is2vs2TournamentStart))
            {
                vt3.x = 0;
                vt3.z = 0;
                vt3.y = k;
                listMenu[j].transform.localPosition = vt3;
                k -= 250;
            }
        }
        for(int i = 1; i < listMenu.Count; i++)
        {
            if((listMenu[i].name.Equals("B_Tournament") && !isMegaTournamentStart) || (listMenu[i].name.Equals("B_2vs2") && !is2vs2TournamentStart) 
                || (!listMenu[i].name.Equals("B_Tournament") && !listMenu[i].name.Equals("B_2vs2")))
            {
                vt3.x = 0;
                vt3.z = 0;
                vt3.y = k;
                listMenu[i].transform.localPosition = vt3;
                k -= 250;
            }
        }
    }

    /// <summary>
    /// Handles the 2vs2 tournament reply. A nonzero status leaves the labels and layout unchanged.
    /// State 1 shows the end countdown, and any other state shows the opening countdown.
    /// </summary>
    private void OnCoopPvPTournamentInfo(IMessage rMessage)
    {
        Mp.Pvp.SCCoopPvPTournamentInfo coopInfo = rMessage.Data as Mp.Pvp.SCCoopPvPTournamentInfo;
        if(coopInfo.status == 0)
        {
            if (coopInfo.info.state == 1)
            {
                is2vs2TournamentStart = true;
                int days = 0;
                // Whole days count only above 86400 seconds, so exactly one day still takes the
                // hours:minutes path. For example, 200000 s floors 2.31 to 2 and uses the plural
                // word, while 100000 s gives 1 and uses the singular.
                if(coopInfo.info.endTimeRemain > 24 * 3600)
                {
                    days = Mathf.FloorToInt(coopInfo.info.endTimeRemain / (24 * 3600f));
                }
                if(days == 0)
                {
                    string time = string.Empty;
                    time = (coopInfo.info.endTimeRemain / 3600).ToString("00") + ":" + ((coopInfo.info.endTimeRemain % 3600) / 60).ToString("00");
                    lEndIn2VS2.text = ScriptLocalization.end_in.Replace("%{time}", time);
                }
                else if(days > 1)
                {
                    lEndIn2VS2.text = ScriptLocalization.end_in.Replace("%{time}", days + " " + ScriptLocalization.days);
                }
                else
                {
                    lEndIn2VS2.text = ScriptLocalization.end_in.Replace("%{time}", days + " " + ScriptLocalization.day);
                }
            }
            else
            {
                is2vs2TournamentStart = false;
                int days = 0;
                if(coopInfo.info.startTimeRemain > 24 * 3600)
                {
                    days = Mathf.FloorToInt(coopInfo.info.startTimeRemain / (24 * 3600f));
                }
                if(days == 0)
                {
                    string time = string.Empty;
                    time = (coopInfo.info.startTimeRemain / 3600).ToString("00") + ":" + ((coopInfo.info.startTimeRemain % 3600) / 60).ToString("00");
                    lEndIn2VS2.text = ScriptLocalization.open_in.Replace("%{time}", time);
                }
                else if(days > 1)
                {
                    lEndIn2VS2.text = ScriptLocalization.open_in.Replace("%{time}", days + " " + ScriptLocalization.days);
                }
                else
                {
                    lEndIn2VS2.text = ScriptLocalization.open_in.Replace("%{time}", days + " " + ScriptLocalization.day);
                }
            }
            // The layout is redone after each reply because either tournament flag may have
            // changed.
            RefreshPositionMenu();
        }
    }

    /// <summary>
    /// Ticks once per second and re-reads the clock each tick, so the label follows real time. The
    /// text is wrapped in label color markup closed by [-], and the day field appears only when at
    /// least one full day remains.
    /// </summary>
    private IEnumerator CountDownStartTime()
    {
        DateTime timeStartEvent = DateTime.Now;
        DateTime.TryParse(CacheFireBase.GetDayStartEvent, out timeStartEvent);
        while(DateTime.Now < timeStartEvent)
        {
            TimeSpan interval = (timeStartEvent - DateTime.Now);
            string time = string.Empty;
            if(interval.Days > 0)
            {
                time = "[FFFF00FF]" + string.Format("{0:00}:{1:00}:{2:00}:{3:00}", interval.Days, interval.Hours, interval.Minutes, interval.Seconds) + "[-]";
            }
            else
            {
                time = "[FFFF00FF]" + string.Format("{0:00}:{1:00}:{2:00}", interval.Hours, interval.Minutes, interval.Seconds) + "[-]";
            }
            lEventCountdown.text = ScriptLocalization.open_in.Replace("%{time}", time);
            yield return new WaitForSeconds(1f);
        }
        // Hands over to the end countdown. StopAllCoroutines in OnDisable stops either one.
        StartCoroutine(CountDownEndTime());
    }

    private IEnumerator CountDownEndTime()
    {
        DateTime timeEvent = DateTime.Now;
        DateTime.TryParse(CacheFireBase.GetDayFinishEvent, out timeEvent);
        while(DateTime.Now <  timeEvent)
        {
            TimeSpan interval = (timeEvent - DateTime.Now);
            string time = string.Empty;
            if(interval.Days > 0)
            {
                time = "[FFFF00FF]" + string.Format("{0:00}:{1:00}:{2:00}:{3:00}", interval.Days, interval.Hours, interval.Minutes, interval.Seconds) + "[-]";
            }
            else
            {
                time = "[FFFF00FF]" + string.Format("{0:00}:{1:00}:{2:00}", interval.Hours, interval.Minutes, interval.Seconds) + "[-]";
            }
            lEventCountdown.text = ScriptLocalization.end_in.Replace("%{time}", time);
            yield return new WaitForSeconds(1f);
        }
        // Once the event ends, the button is hidden and the scroll view is reset to its start
        // position.
        btnEvent.SetActive(false);
        scrollView.ResetPosition();
    }

    /// <summary>
    /// OnMegaTournament and OnCoopPvPTournamentInfo listen on the matching message names for the
    /// replies.
    /// </summary>
    private void GetTournamentInfo()
    { 
        new Mp.Pvp.CSMegaTournament().Send();
        new Mp.Pvp.CSCoopPvPTournamentInfo().Send();
    }

    /// <summary>
    /// Handles the mega tournament reply. Only a start time remaining of exactly zero counts as
    /// started. Before the start, both labels are made transparent and only the opening countdown
    /// shows.
    /// </summary>
    private void OnMegaTournament(IMessage rMessage)
    {
        Mp.Pvp.SCMegaTournament megaTournament = rMessage.Data as Mp.Pvp.SCMegaTournament;
        if(megaTournament.status == 0)
        {
            if(megaTournament.tournament.startTimeRemain == 0)
            {
                isMegaTournamentStart = true;
                //Update label
                if(megaTournament.tournament.countRewarded == megaTournament.tournament.totalReward)
                {
                    lStartX4.color = Color.clear;
                    lClaimedInReward.color = Color.white;
                    lClaimedInReward.text = ScriptLocalization.complete;
                }
                else
                {
                    lStartX4.color = Color.white;
                    lClaimedInReward.color = Color.white;
                    lClaimedInReward.text = ScriptLocalization.claimed_reward + " " + megaTournament.tournament.countRewarded + "/" + megaTournament.tournament.totalReward;
                }
                // Visibility of these labels is controlled only through their color, so the text
                // is written whether or not it shows.
                lStartX4.text = ScriptLocalization.start.ToUpper() + " x" + megaTournament.tournament.ticket;
                int days = 0;
                // Uses the same day and hours split as the 2vs2 handler, writing into lEndIn.
                if(megaTournament.tournament.endTimeRemain > 24 * 3600)
                {
                    days = Mathf.FloorToInt(megaTournament.tournament.endTimeRemain / (24 * 3600f));
                }
                if(days == 0)
                {
                    string time = string.Empty;
                    time = (megaTournament.tournament.endTimeRemain / 3600).ToString("00") + ":" + ((megaTournament.tournament.endTimeRemain % 3600) / 60).ToString("00");
                    lEndIn.text = ScriptLocalization.end_in.Replace("%{time}", time);
                }
                else if(days > 1)
                {
                    lEndIn.text = ScriptLocalization.end_in.Replace("%{time}", days + " " + ScriptLocalization.days);
                }
                else
                {
                    lEndIn.text = ScriptLocalization.end_in.Replace("%{time}", days + " " + ScriptLocalization.day);
                }
            }
            else
            {
                isMegaTournamentStart = false;
                lStartX4.color = Color.clear;
                lClaimedInReward.color = Color.clear;
                int days = 0;
                if(megaTournament.tournament.startTimeRemain > 24 * 3600)
                {
                    days = Mathf.FloorToInt(megaTournament.tournament.startTimeRemain / (24 * 3600f));
                }
                if(days == 0)
                {
                    string time = string.Empty;
                    time = (megaTournament.tournament.startTimeRemain / 3600).ToString("00") + ":" + ((megaTournament.tournament.startTimeRemain % 3600) / 60).ToString("00");
                    lEndIn.text = ScriptLocalization.open_in.Replace("%{time}", time);
                }
                else if(days > 1)
                {
                    lEndIn.text = ScriptLocalization.open_in.Replace("%{time}", days + " " + ScriptLocalization.days);
                }
                else
                {
                    lEndIn.text = ScriptLocalization.open_in.Replace("%{time}", days + " " + ScriptLocalization.day);
                }
            }
            RefreshPositionMenu();
        }
    }
    /// <summary>
    /// Checks run in order: device reachability, server connection, version config, then
    /// registration. Each failure shows a message and returns. An empty name leads to registration
    /// tagged tournament instead of the tournament popup.
    /// </summary>
    public void OnClickBtnTournament()
    {
        if(Application.internetReachability == NetworkReachability.NotReachable)
        {
            PopupManagerDortalor.Instance.ShowTextNotifiToast(I2.Loc.ScriptLocalization.notifi_network_not_found, false, 1.5f, 0.1f);
            return;
        }
        
        if(OSNet.NetManager.Instance.IsOnline() == false)
        {
            PersistentSingleton<PopupManager>.Instance.ShowToast(I2.Loc.ScriptLocalization.notifi_pvp_disconnect_server);
            return;
        }
        
        if (CachePvp.sCVersionConfig.canTournament == false)
        {
            PersistentSingleton<PopupManager>.Instance.ShowForceUpdatePopup(CachePvp.sCVersionConfig.isMaintainTournament);
            return;
        }
        if (CachePvp.Name == string.Empty)
        {
            PersistentSingleton<PopupManager>.Instance.ShowRegisterPopup("tournament");
        }
        else
        {
            PersistentSingleton<PopupManager>.Instance.ShowTournamentPopup();
        }
    }

    private void OnDisable()
    {
        // Clearing this lets the next open send a fresh can-play request.
        waitFromServer = false;
        MessageDispatcher.RemoveListener(EventName.PopupExtra.GoToPVP.ToString(), OnGoToPVP, true);
        MessageDispatcher.RemoveListener(EventName.PopupExtra.DisablePopupExtra.ToString(), OnDisablePopupExtra, true);
        MessageDispatcher.RemoveListener(EventName.Tournament.MegaTournament.ToString(), OnMegaTournament, true);
        MessageDispatcher.RemoveListener(EventName.PVP.CoopPvPTournamentInfo.ToString(), OnCoopPvPTournamentInfo, true);

        // Stops both event countdowns. OnEnable starts them again.
        StopAllCoroutines();

    }

    private void OnDisablePopupExtra(IMessage msg)
    {
        // Lets the next PvP click send a new can-play request.
        waitFromServer = false;
    }

    private void OnGoToPVP(IMessage msg)
    {
        // Acts only if this popup has a pending request. The message on its own does nothing.
        if(waitFromServer)
        {
            canGoToPVP = true;
            if (CachePvp.Name == string.Empty)
            {
                PersistentSingleton<PopupManager>.Instance.ShowRegisterPopup("pvp");
            }
            else
            {
                LoadingSceneManager.Instance.LoadSceneHomeUI("PVPMain");
            }
        }
    }

    public void OnClickBtnBack()
    {
        SoundManager.PlayClickButton();
        gameObject.SetActive(false);
        PersistentSingleton<PopupManager>.Instance.ShowChatWorldPopup();
    }

    public void OnClickBtnPvP()
    {
        // After the logs, the gates are reachability, a normal-mode max level strictly above the
        // requirement, version config, at least 100 coins, CanPlayPvp equal to 1, and then server
        // connection. With a requirement of 10, max level 10 is still blocked.
        Debug.Log("canPlayPVP extra: " + CachePvp.CanPlayPvp);
        Debug.Log("RequireLevelPvP extra: " + CachePvp.RequireLevelPlayPvp);
        if(Application.internetReachability == NetworkReachability.NotReachable)
        {
            PopupManagerDortalor.Instance.ShowTextNotifiToast(I2.Loc.ScriptLocalization.notifi_network_not_found, false, 1.5f, 0.1f);
            return;
        }

        if (CacheGame.GetMaxLevel("Normal") <= CachePvp.RequireLevelPlayPvp)
        {
            PersistentSingleton<PopupManager>.Instance.ShowToast(I2.Loc.ScriptLocalization.msg_unlock_by_level.Replace("%{level_number}", CachePvp.RequireLevelPlayPvp.ToString()));
            return;
        }

        
        if (CachePvp.sCVersionConfig.canPVP == false)
        {
            PersistentSingleton<PopupManager>.Instance.ShowForceUpdatePopup(CachePvp.sCVersionConfig.isMaintainPVP);
            return;
        }

        
        if (CacheGame.GetTotalCoin() < 100)
        {
            // Below 100 coins, the first attempt sets isShowPopupVideo and offers a video popup
            // granting 300 of item index 1. Later attempts only show a toast.
            if(CachePvp.isShowPopupVideo)
            {
                PersistentSingleton<PopupManager>.Instance.ShowToast(I2.Loc.ScriptLocalization.notifi_pvp_more_gold);
            }
            else
            {
                CachePvp.isShowPopupVideo = true;
                List<PromotionItem> list = new List<PromotionItem>();
                PromotionItem promotionItem = new PromotionItem();
                promotionItem.itemIndex = 1;
                promotionItem.volume = 300;
                list.Add(promotionItem);
                PersistentSingleton<PopupManager>.Instance.ShowNotifyPopup(0, "21", "Xem video ngắn để nhận 300 vàng", "", 0, list);
            }
            
            return;
        }
        if (CachePvp.CanPlayPvp == 1)
        {
            if (!OSNet.NetManager.Instance.IsOnline())
            {
                PersistentSingleton<PopupManager>.Instance.ShowToast(I2.Loc.ScriptLocalization.notifi_pvp_disconnect_server);
                return;
            }

            // Once a server go-ahead has been seen, clicks go straight to registration or the
            // PVPMain scene. Otherwise only the first click sends a request, and repeated clicks
            // wait.
            if(canGoToPVP)
            {
                if (CachePvp.Name == string.Empty)
                {
                    PersistentSingleton<PopupManager>.Instance.ShowRegisterPopup("pvp");
                }
                else
                {
                    LoadingSceneManager.Instance.LoadSceneHomeUI("PVPMain");
                }
            }
            else
            {
                if(!waitFromServer)
                {
                    waitFromServer = true;
                    new Mp.Pvp.CSCanPlayPVP().Send();
                }
            }
        }
        else
        {
            PersistentSingleton<PopupManager>.Instance.ShowToast(I2.Loc.ScriptLocalization.notifi_pvp_coming_soon);
            return;
        }
    }

    public void OnClickBtnEvent()
    {
        SoundManager.PlayClickButton();
        if (!OSNet.NetManager.Instance.IsOnline())
        {
            PersistentSingleton<PopupManager>.Instance.ShowToast(I2.Loc.ScriptLocalization.notifi_pvp_disconnect_server);
            return;
        }

        // A failed parse gives DateTime.MinValue, which never blocks entry.
        DateTime timeStartEvent = DateTime.Now;
        DateTime.TryParse(CacheFireBase.GetDayStartEvent, out timeStartEvent);
        // Entry is blocked only while both the cached server time and the local clock are before
        // the start.
        if(CachePvp.dateTime < timeStartEvent && DateTime.Now < timeStartEvent)
        {
            PopupManagerDortalor.Instance.ShowTextNotifiToast(I2.Loc.ScriptLocalization.msg_not_started_yet, false, 1.5f, 0.1f);
            return;
        }

        // The game mode is set before the event popup opens.
        GameContext.modeGamePlay = GameContext.ModeGamePlay.Events;
        PopupManagerDortalor.Instance.ShowEventPopup();
    }

    private void OnConnectSuccessed()
    {
        SceneManager.LoadScene("UIPVP");
    }

    private void OnConnectFailed()
    {
        PopupManagerDortalor.Instance.ShowTextNotifiToast(I2.Loc.ScriptLocalization.notifi_failed_to_connect, false, 1.5f, 0.1f);
    }

    public void OnClickBtnEndless()
    {
        SoundManager.PlayClickButton();

        // Endless unlocks when the three-difficulty max level exceeds 6, the same 6 shown in the
        // toast.
        if(CacheGame.GetMaxLevel3Difficult() > 6)
        {
            GameContext.modeGamePlay = GameContext.ModeGamePlay.EndLess;
            gameObject.SetActive(false);
            PopupManagerDortalor.Instance.ShowSelectLevelPopup();
            GameContext.levelCampaignMode = GameContext.LevelCampaignMode.Normal;
        }
        else
        {
            PopupManagerDortalor.Instance.ShowTextNotifiToast(I2.Loc.ScriptLocalization.msg_unlock_by_level.Replace("%{level_number}", 6 + ""), false, 1.38f, 0.1f);
        }
    }

    public void OnClickBtnCoOp()
    {
        SoundManager.PlayClickButton();
        // This popup hides even if no co-op manager exists, in which case nothing else appears.
        gameObject.SetActive(false);
        if(CoOpModeManager.Instance != null)
        {
            CoOpModeManager.Instance.coopPopupObj.SetActive(true);
        }
    }

    public void OnClickBtn2VS2()
    {
        if(Application.internetReachability == NetworkReachability.NotReachable)
        {
            PopupManagerDortalor.Instance.ShowTextNotifiToast(I2.Loc.ScriptLocalization.notifi_network_not_found, false, 1.5f, 0.1f);
            return;
        }
        
        // A daily quit limit runs before the other checks. The server time, in milliseconds since
        // the Unix epoch parsed with the invariant culture, becomes a dd-MM-yyyy string in UTC
        // terms.
        DateTime data = DateTime.ParseExact("1970-01-01", "yyyy-MM-dd", CultureInfo.InvariantCulture);
        double timeServer = CachePvp.coopPvPTournamentInfo.timeServer;
        DateTime date = data.AddMilliseconds(timeServer);
        string dateTimeCountDown = date.ToString("dd-MM-yyyy");
        Debug.LogError("date : " + dateTimeCountDown + " - cachepvp.date : " + CachePvp.dateTimeStartCountDown + " - count cant quit : " + CachePvp.sCClientConfig.countCanQuit);
        // On the same day as the stored date, more failed connections than countCanQuit block
        // entry. On a new day, only the stored date is replaced.
        if(dateTimeCountDown.Equals(CachePvp.dateTimeStartCountDown))
        {
            if(CachePvp.numberCantConnect > CachePvp.sCClientConfig.countCanQuit)
            {
                PopupManagerDortalor.Instance.ShowTextNotifiToast(I2.Loc.ScriptLocalization.msg_ban_for_1_day, false, 1.5f, 0.1f);
                return;
            }
        }
        else
        {
            CachePvp.dateTimeStartCountDown = dateTimeCountDown;
        }
        if(OSNet.NetManager.Instance.IsOnline() == false)
        {
            PersistentSingleton<PopupManager>.Instance.ShowToast(I2.Loc.ScriptLocalization.notifi_pvp_disconnect_server);
            return;
        }

        // As with PvP, the normal-mode max level must be strictly above the 2v2 requirement.
        if (CacheGame.GetMaxLevel("Normal") <= CachePvp.RequireLevelPlay2v2)
        {
            PersistentSingleton<PopupManager>.Instance.ShowToast(I2.Loc.ScriptLocalization.msg_unlock_by_level.Replace("%{level_number}", CachePvp.RequireLevelPlay2v2.ToString()));
            return;
        }
        if (CachePvp.sCVersionConfig.canPVP2v2 == false)
        {
            PersistentSingleton<PopupManager>.Instance.ShowForceUpdatePopup(CachePvp.sCVersionConfig.isMaintainPVP2v2);
            return;
        }
        if (CachePvp.Name == string.Empty)
        {
            PersistentSingleton<PopupManager>.Instance.ShowRegisterPopup("2vs2");
        }
        else
        {
            PersistentSingleton<PopupManager>.Instance.ShowPVP2V2Popup();
        }
    }
}
