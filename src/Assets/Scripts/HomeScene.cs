/*
 * Drives the home menu scene: on Awake and Start it resets game-mode flags in GameContext, starts
 * the home music, applies a once-per-day reset of cached counters with delayed daily rewards, and
 * opens whatever popup a previous scene asked for through GameContext and PopupManager flags. Each
 * frame, Update turns the device Back key into closing the topmost popup by walking a fixed
 * priority list of PopupManager, PopupManagerDortalor and local popup objects, and it shows an
 * exit prompt when none of them is open. Back handling waits until GameContext.readyClickShowPopup
 * is set by a timer after Start, and is then throttled by readyClickBack. State is shared through
 * static GameContext, CacheGame, CachePvp and CacheFireBase values rather than fields of this
 * class.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using Mp.Pvp;
using DorleNoGame.Tools;
using SgkCore;
using ZenveZa;
using SRF;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class HomeScene : MonoBehaviour
{
    public GameObject btnNormalExtra;
    public GameObject btnExtraEvent;
    public GameObject popupExtra;
    public GameObject popupLuckyBox_Invi;
    public GameObject popupDailyLoginObj;
    public PopupThirtyDaysLogin popupThirtyDaysLogin;
    public PopupDailyLogin scripDailyLogin;
    public GameObject dailyLoginBtn;
    public GameObject popupCommunity;
    public GameObject popupLuckyWheel;
    public GameObject btnLuckyWheelObj;
    public GameObject btnOfferWallObj;

    public UISprite sBtnEndless;
    private static HomeScene _instance;

    /// <summary>
    /// Text for the daily reward toast, built line by line inside the delayed callback in
    /// ChangeDataByDate and shown as one toast when it is non-empty.
    /// </summary>
    string notifi = string.Empty;
    /// <summary>
    /// Lazy scene lookup: the first access searches the scene with FindObjectOfType and caches the
    /// result, so it is null if no HomeScene exists, and a null result is searched for again on the
    /// next access.
    /// </summary>
    public static HomeScene Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<HomeScene>();
            }
            return _instance;
        }
    }

    string star;

    /// <summary>
    /// Runs before Start and clears the campaign flags, so code that reads GameContext from the
    /// home scene does not treat play as a campaign level.
    /// </summary>
    void Awake()
    {
        GameContext.isInGameCampaign = false;
        GameContext.levelCampaignMode = GameContext.LevelCampaignMode.Normal;
        CheckToShowButtonEvent();
    }


    /// <summary>
    /// Shows exactly one of the two extra buttons: the event button while an event is running, and
    /// the normal button otherwise.
    /// </summary>
    void CheckToShowButtonEvent()
    {
        System.DateTime dayFinish = System.DateTime.Now;
        // On a parse failure DateTime.TryParse overwrites dayFinish with DateTime.MinValue, so the
        // initial DateTime.Now is discarded and the check below falls to the normal button.
        System.DateTime.TryParse(CacheFireBase.GetDayFinishEvent, out dayFinish);
        // Both the cached PVP time and the device clock must be before the finish time, so a
        // device clock set back alone cannot bring the event button back.
        if (CachePvp.dateTime < dayFinish && System.DateTime.Now < dayFinish)
        {
            btnExtraEvent.SetActive(true);
            btnNormalExtra.SetActive(false);
        }
        else
        {
            btnExtraEvent.SetActive(false);
            btnNormalExtra.SetActive(true);
        }
    }

    /// <summary>
    /// The order matters: the Back key gate is closed first, daily resets are applied before the
    /// start data and auto popups are set up, and the bar source is marked as Home for later UI.
    /// </summary>
    void Start()
    {
        GameContext.modeGamePlay = GameContext.ModeGamePlay.None;
        readyClickBack = true;
        GameContext.readyClickShowPopup = false;
        // Started by name, so it must match the coroutine method name exactly; until it finishes,
        // Update ignores the Back key.
        StartCoroutine("ReadyClickButtonShowPopup");
        // Sets the normal time scale, so scaled waits such as the 0.68 s one in
        // ReadyClickButtonShowPopup run at normal speed.
        Time.timeScale = 1;
        TCore.SoundManager.StopMainBG();
        TCore.SoundManager.StopMain2BG();
        TCore.SoundManager.PlayHomeBG();
        ChangeDataByDate();
        LoadDataStart();
        AutoShowPoupStart();
        GameContext.typeShowBarFromScene = GameContext.TypeShowBarFromScene.Home;
        new CSSceneLoaded(0).Send();
    }
    /// <summary>
    /// Shows or hides the offer wall button only when the max level is above the Firebase unlock
    /// level and the unlock version value is 2 or less; otherwise the button is left as it is.
    /// </summary>
    private void WhenHasOfferWall(bool obj)
    {
        if (CacheGame.GetMaxLevel3Difficult() > CacheFireBase.GetLevelUnlockOfferWall && CacheFireBase.GetVersionUnlockOfferWall <= 2)
        {
            btnOfferWallObj.SetActive(obj);
            btnOfferWallObj.GetComponent<ButtonTopRightHome>().canShow = obj;
        }
    }
    /// <summary>
    /// Cleared for 0.38 s of real time after each handled Back press, since Input.GetKey stays true
    /// on every frame while the key is held.
    /// </summary>
    bool readyClickBack;
    void Update()
    {
        // Both gates must be open: the per-press throttle and the scene-wide flag set after the
        // start delay.
        if (Input.GetKey(KeyCode.Escape) && readyClickBack && GameContext.readyClickShowPopup)
        {
            // The throttle and click sound start before any check, so a press that an open popup
            // blocks still uses up the 0.38 s window.
            StartCoroutine("ReadyClickBack");
            TCore.SoundManager.PlayShowPopup();
            // From here the first matching check wins; some popups block Back by returning without
            // closing, others are hidden, and only one popup is closed per press.
            if (PopupManagerDortalor.Instance.IsActivePopupLoadingPurchase())
            {
                return;
            }
            if (PopupManager.Instance.IsSyncPopupActive())
            {
                return;
            }
            if (PopupManager.Instance.IsNotifyPopupActive())
            {
                return;
            }
            // A force update popup is the only one of these first checks that Back closes.
            if (PopupManager.Instance.IsForceUpdatePopupActive())
            {
                PopupManager.Instance.HideForceUpdatePopup();
                return;
            }
            if (PopupManager.Instance.IsChatWorldPopupActive())
            {
                return;
            }
            if (PopupManagerDortalor.Instance.IsActiveItemInfoPopup())
            {
                PopupManagerDortalor.Instance.HideItemInfoPopup();
                return;
            }
            if (PopupManagerDortalor.Instance.IsActiveItemRewardPopup())
            {
                return;
            }
            if (PopupManagerDortalor.Instance.IsActiveQuestOpenIAPPopup())
            {
                PopupManagerDortalor.Instance.HideQuestOpenIAPPopup();
                return;
            }
            else if (PopupManagerDortalor.Instance.IsActiveShopPopup())
            {
                // A VIP popup opened over the shop, and not from home, is closed before the shop:
                // its info panel goes first, then the VIP popup, and the shop stays open until a
                // later press.
                if (PopupManager.Instance.IsVipPopupActive() && !PopupVip.OpenFromHome)
                {
                    if (PopupManager.Instance.IsVipInfoActive())
                    {
                        PopupManager.Instance.HideVipInfo();
                        return;
                    }
                    PopupManager.Instance.HideVipPopup();
                    return;
                }
                PopupManagerDortalor.Instance.HideShopPopup();
                return;
            }
            else if (PopupManagerDortalor.Instance.IsActivePopupPushInfinityPack())
            {
                PopupManagerDortalor.Instance.HidePopupPushInfinityPack();
                return;
            }
            else if (PopupManagerDortalor.Instance.IsActivePopupPushTicketLuckyPack())
            {
                PopupManagerDortalor.Instance.HidePopupPushTicketLuckyPack();
                return;
            }
            else if (PopupManagerDortalor.Instance.IsActivePopupSaleAircraft())
            {
                PopupManagerDortalor.Instance.HidePopupSaleAircraft();
                return;
            }
            else if (PopupManagerDortalor.Instance.IsActivePopupSaleGoldGem())
            {
                PopupManagerDortalor.Instance.HidePopupSaleGoldGem();
                return;
            }
            // 2v2 and claim popups block Back entirely.
            if (PopupManager.Instance.IsPVP2V2PopupActive())
            {
                return;
            }
            if (PopupManager.Instance.IsClaimPopupActive())
            {
                return;
            }
            if (PopupManager.Instance.IsVideoRewardPopupActive())
            {
                PopupManager.Instance.HideVideoRewardPopup();
                return;
            }
            else if (PopupManager.Instance.IsInvitePopupActive())
            {
                PopupManager.Instance.HideInvitePopup();
                return;
            }
            else if (PopupManagerDortalor.Instance.IsActiveGiftCodePopup())
            {
                PopupManagerDortalor.Instance.HideGiftCodePopup();
                return;
            }
            else if (PopupManagerDortalor.Instance.IsActiveSettingPopup())
            {
                // Closing these popups also reopens the world chat popup through PopupManager.
                PopupManagerDortalor.Instance.HideSettingPopup();
                PopupManager.Instance.ShowChatWorldPopup();
                return;
            }
            else if (PopupManagerDortalor.Instance.IsActiveQAPopup())
            {
                PopupManagerDortalor.Instance.HideQAPopup();
                PopupManager.Instance.ShowChatWorldPopup();
                return;
            }
            else if (PopupManagerDortalor.Instance.IsActive3PackPopup())
            {
                PopupManagerDortalor.Instance.Hide3PackPopup();
                PopupManager.Instance.ShowChatWorldPopup();
                return;
            }
            else if (PopupManagerDortalor.Instance.IsActiveRoyaltyPopup())
            {
                PopupManagerDortalor.Instance.HideRoyaltyPopup();
                return;
            }
            else if (PopupManagerDortalor.Instance.IsActiveCardPackPopup())
            {
                PopupManagerDortalor.Instance.HideCardPackPopup();
                return;
            }
            else if (PopupManagerDortalor.Instance.IsActiveSelectAircraftPopup())
            {
                PopupManagerDortalor.Instance.HideSelectAircraftPopup();
                PopupManager.Instance.ShowChatWorldPopup();
                return;
            }
            else if (PopupManagerDortalor.Instance.IsActiveSelectWingmanPopup())
            {
                PopupManagerDortalor.Instance.HideSelectWingmanPopup();
                PopupManager.Instance.ShowChatWorldPopup();
                return;
            }
            else if (PopupManagerDortalor.Instance.IsActiveSelectWingPopup())
            {
                PopupManagerDortalor.Instance.HideSelectWingPopup();
                PopupManager.Instance.ShowChatWorldPopup();
                return;
            }
            else if (PopupManagerDortalor.Instance.IsActiveSelectLevelPopup())
            {
                PopupManagerDortalor.Instance.HideSelectLevelPopup();
                return;
            }
            else if (popupLuckyWheel.activeInHierarchy)
            {
                popupLuckyWheel.SetActive(false);
                PopupManager.Instance.ShowChatWorldPopup();
                return;
            }
            else if (popupCommunity.activeInHierarchy)
            {
                popupCommunity.SetActive(false);
                PopupManager.Instance.ShowChatWorldPopup();
                return;
            }
            else if (popupDailyLoginObj.activeInHierarchy)
            {
                popupDailyLoginObj.SetActive(false);
                return;
            }
            else if (popupThirtyDaysLogin.gameObject.activeInHierarchy)
            {
                // While the thirty-day reward panel is showing, Back does nothing, so the reward
                // panel cannot be dismissed with the login popup behind it.
                if (ThirtyDaysRewardPanel.isShowed)
                {
                    return;
                }
                popupThirtyDaysLogin.gameObject.SetActive(false);
                return;
            }
            else if (popupLuckyBox_Invi.activeInHierarchy)
            {
                // The lucky box popup handles Back through the PopupLuckyBox component on the
                // parent of popupLuckyBox_Invi.
                popupLuckyBox_Invi.transform.parent.GetComponent<PopupLuckyBox>().OnClickBtnBackOnDevice();
                return;
            }
            else if (PopupManager.Instance.IsClanPopupActive())
            {
                // Clan, glory chest, follow, friend request and profile popups only log and stay
                // open on Back.
                Debug.LogError("BackDevice IsClanPopupActive");
                return;
            }
            else if (PopupManager.Instance.IsGloryChestPopupActive())
            {
                Debug.LogError("BackDevice IsGloryChestPopupActive");
                return;
            }
            else if (PopupManager.Instance.IsFollowPopupActive())
            {
                Debug.LogError("BackDevice IsFollowPopupActive");
                return;
            }
            else if (PopupManager.Instance.IsFriendsRequestPopupActive())
            {
                Debug.LogError("BackDevice IsFriendsRequestPopupActive");
                return;
            }
            else if (PopupManager.Instance.IsProfilePopupOnTopActive())
            {
                Debug.LogError("BackDevice IsProfilePopupOnTopActive");
                return;
            }
            else if (PopupManager.Instance.IsProfilePopupActive())
            {
                Debug.LogError("BackDeviceIsProfilePopupActive");
                return;
            }
            else if (PopupManager.Instance.IsRankingPopupActive())
            {
                PopupManager.Instance.HideRankingPopup();
                return;
            }
            else if (PopupManager.Instance.IsRegisterPopupActive())
            {
                PopupManager.Instance.HideRegisterPopup();
                return;
            }
            else if (PopupManager.Instance.IsVipInfoActive())
            {
                PopupManager.Instance.HideVipInfo();
                return;
            }
            else if (PopupManager.Instance.IsVipPopupActive())
            {
                PopupManager.Instance.HideVipPopup();
                return;
            }
            else if (PopupManager.Instance.IsCongratulationVipActive())
            {
                PopupManager.Instance.HideCongratulationVip();
                return;
            }
            else if (PopupManager.Instance.IsMailPopupActive())
            {
                return;
            }
            else if (PopupManagerDortalor.Instance.IsActivePromoteEventPopup())
            {
                PopupManagerDortalor.Instance.HidePromoteEventPopup();
                return;
            }
            else if (PopupManagerDortalor.Instance.IsActiveBuyEventItemPopup())
            {
                PopupManagerDortalor.Instance.HideBuyEventItemPopup();
                return;
            }
            else if (PopupManagerDortalor.Instance.IsActiveEventPopup())
            {
                PopupManagerDortalor.Instance.HideEventPopup();
                return;
            }
            // Select popups opened through PopupManager, unlike the PopupManagerDortalor ones
            // checked earlier, block Back.
            if (PopupManager.Instance.IsSelectAircraftPopupActive() || PopupManager.Instance.IsSelectWingmanPopupActive() || PopupManager.Instance.IsSelectWingPopupActive() || PopupManager.Instance.IsSelectCardTypePopupActive())
            {
                return;
            }
            else if (PopupManager.Instance.IsLiveScorePopupActive())
            {
                PopupManager.Instance.HideLiveScorePopup();
                return;
            }
            else if (PopupManager.Instance.IsBonusRewardPopupActive())
            {
                PopupManager.Instance.HideBonusRewardPopup();
                return;
            }
            else if (PopupManager.Instance.IsBuyTicketPopupActive())
            {
                PopupManager.Instance.HideBuyTicketPopup();
                return;
            }
            else if (PopupManager.Instance.IsTournamentPopupActive())
            {
                PopupManager.Instance.HideTournamentPopup();
                return;
            }
            else if (popupExtra.activeInHierarchy)
            {
                popupExtra.SetActive(false);
                PopupManager.Instance.ShowChatWorldPopup();
                return;
            }
            else if (PopupManagerDortalor.Instance.IsActiveNotifiFinishEventPopup())
            {
                PopupManagerDortalor.Instance.HideNotifiFinishEventPopup();
                return;
            }
            else if (PopupManagerDortalor.Instance.IsActiveExitGamePopup())
            {
                PopupManagerDortalor.Instance.HideExitGamePopup();
                return;
            }
            // Reached only when no listed popup is open, so Back on the bare home screen opens the
            // exit prompt.
            PopupManagerDortalor.Instance.ShowExitGamePopup();
        }
    }

    /// <summary>
    /// Uses real time, so the throttle still ends while Time.timeScale is 0.
    /// </summary>
    IEnumerator ReadyClickBack()
    {
        readyClickBack = false;
        yield return new WaitForSecondsRealtime(0.38f);
        readyClickBack = true;
    }

    /// <summary>
    /// Uses scaled time, unlike ReadyClickBack, so it relies on Start having set timeScale to 1.
    /// </summary>
    IEnumerator ReadyClickButtonShowPopup()
    {
        yield return new WaitForSeconds(0.68f);
        GameContext.readyClickShowPopup = true;
        Debug.Log("GameContext.readyClickShowPopup : " + GameContext.readyClickShowPopup);
    }

    public void SetActiveBtnLuckyWheel()
    {
        if (CacheGame.GetMaxLevel3Difficult() < 3)
        {
        }
    }

    /// <summary>
    /// The daily login button may show only from a max level of 3, counted by
    /// GetMaxLevel3Difficult, and up.
    /// </summary>
    void LoadDataStart()
    {
        SetActiveBtnLuckyWheel();
        if (CacheGame.GetMaxLevel3Difficult() > 2)
        {
            dailyLoginBtn.GetComponent<ButtonTopRightHome>().canShow = true;
        }
        else
        {
            dailyLoginBtn.GetComponent<ButtonTopRightHome>().canShow = false;
        }
        // A second path that opens the Back gate after 1 s, in addition to the 0.68 s coroutine
        // started in Start.
        ZenveZa.ExtensionMethods.Delay(this, 1f, delegate
        {
            GameContext.readyClickShowPopup = true;
        }, false);
    }

    /// <summary>
    /// Consumes one-shot requests left by other scenes: each is acted on and then reset, so
    /// reloading the home scene does not open the same popup again.
    /// </summary>
    void AutoShowPoupStart()
    {
        if (PopupManager.Instance.goToTournament == true)
        {
            // popupExtra is activated first, since the tournament and 2v2 popups are opened over
            // it.
            popupExtra.SetActive(true);
            PopupManager.Instance.ShowTournamentPopup();
            PopupManager.Instance.goToTournament = false;
        }
        if (PopupManager.Instance.goTo2v2 == true)
        {
            popupExtra.SetActive(true);
            PopupManager.Instance.ShowPVP2V2Popup();
            PopupManager.Instance.goTo2v2 = false;
        }
        switch (GameContext.typeLoadPopupSelectEvent)
        {
            case GameContext.TypeLoadPopupSelectEvent.NotShow:
                break;
            // An event level selection request returns early, so the try-return popups, the daily
            // login and the event finish notice are skipped on that load.
            case GameContext.TypeLoadPopupSelectEvent.FromHome:
                GameContext.modeGamePlay = GameContext.ModeGamePlay.Events;
                PopupManagerDortalor.Instance.ShowEventPopup();
                PopupManagerDortalor.Instance.ShowSelectLevelPopup();
                GameContext.typeLoadPopupSelectEvent = GameContext.TypeLoadPopupSelectEvent.NotShow;
                return;
            default:
                break;
        }
        // Coming back from trying an aircraft or wingman reopens the matching select popup with
        // the source it was opened from; the daily login and finish notice checks in the default
        // branch then do not run.
        switch (GameContext.typeOpenSceneFromTry)
        {
            case GameContext.TypeOpenSceneFromTry.Home:
                switch (GameContext.typeOpenPopupFromTry)
                {
                    case GameContext.TypeOpenPopupFromTry.Aircraft:
                        PopupManagerDortalor.Instance.ShowSelectAircraftPopup(SelectDeviceHandler.OpenSelectFromType.FromHome, true);
                        break;
                    case GameContext.TypeOpenPopupFromTry.Wingman:
                        PopupManagerDortalor.Instance.ShowSelectWingmanPopup(WingmanPosType.None, SelectDeviceHandler.OpenSelectFromType.FromHome, true);
                        break;
                    default:
                        break;
                }
                GameContext.typeOpenSceneFromTry = GameContext.TypeOpenSceneFromTry.NotShow;
                break;
            case GameContext.TypeOpenSceneFromTry.Tournament:
                switch (GameContext.typeOpenPopupFromTry)
                {
                    case GameContext.TypeOpenPopupFromTry.Aircraft:
                        PopupManagerDortalor.Instance.ShowSelectAircraftPopup(SelectDeviceHandler.OpenSelectFromType.FromTournament, true);
                        break;
                    case GameContext.TypeOpenPopupFromTry.Wingman:
                        PopupManagerDortalor.Instance.ShowSelectWingmanPopup(WingmanPosType.None, SelectDeviceHandler.OpenSelectFromType.FromTournament, true);
                        break;
                    default:
                        break;
                }
                GameContext.typeOpenSceneFromTry = GameContext.TypeOpenSceneFromTry.NotShow;
                break;
            default:
                // The seven-day daily login path runs until every gift is claimed; after that the
                // thirty-day popup decides on its own whether to show.
                if (CacheGame.GetClaimedAllGiftDailyLogin() != 1)
                {
                    if (CacheGame.GetMaxLevel3Difficult() > 2)
                    {
                        scripDailyLogin.SetDataStartPopup();
                        if (GameContext.showPopupDailyLogin)
                        {
                            // Shows only when the status stored for the current total login day is
                            // 2 and fewer than 8 days are counted.
                            if (CacheGame.GetStatusClaimDailyLogin(CacheGame.GetTotalDayLogin()) == 2)
                            {
                                if (CacheGame.GetTotalDayLogin() < 8)
                                {
                                    // After 0.2 s the popup opens only if no level select popup
                                    // has appeared in the meantime; the flag is cleared only when
                                    // it actually opens.
                                    ZenveZa.ExtensionMethods.Delay(this, 0.2f, delegate
                                    {
                                        if (!PopupManagerDortalor.Instance.IsActiveSelectLevelPopup())
                                        {
                                            GameContext.showPopupDailyLogin = false;
                                            popupDailyLoginObj.SetActive(true);
                                        }
                                    }, false);
                                }
                            }
                        }
                    }
                }
                else
                {
                    popupThirtyDaysLogin.CheckToAutoShowPopup();
                }
                // If the Firebase finish date does not parse, it falls back to the current PVP
                // time, which makes the window check below false.
                System.DateTime dayFinish = CachePvp.dateTime;
                if (!System.DateTime.TryParse(CacheFireBase.GetDayFinishEvent, out dayFinish))
                {
                    dayFinish = CachePvp.dateTime;
                }
                if (GameContext.showPopupNotifiFinishEvent)
                {
                    // Shown once per flag while the PVP time lies strictly within the three days
                    // before the finish, for example a finish on day 10 of a month gives the
                    // window from day 7 to day 10, both ends excluded.
                    if (CachePvp.dateTime > dayFinish.AddDays(-3) && CachePvp.dateTime < dayFinish)
                    {
                        GameContext.showPopupNotifiFinishEvent = false;
                        PopupManagerDortalor.Instance.ShowNotifiFinishEventPopup();
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Resets daily counters and grants daily rewards once per calendar day of the cached PVP time,
    /// whatever the device clock says.
    /// </summary>
    void ChangeDataByDate()
    {
        // The day key is year * 1000 + day of year; since the day of year never goes past 366 it
        // fits below 1000, so each calendar day gets its own key, for example year 5 day 45 gives
        // 5045.
        if (CacheGame.GetLastDayOpenGame() != CachePvp.dateTime.Year * 1000 + CachePvp.dateTime.DayOfYear)
        {
            CacheGame.SetTotalShowX3Coin(0);
            CacheGame.SetNumUseHourlyRewardOneDay(0);
            CacheGame.SetNumShowStarterPackInLose(0);
            // Daily allowances are set back to fixed values: 5 ad packs and 10 endless plays.
            CacheGame.SetRemainWatchAdsToGetPackToday(5);
            CacheGame.SetNumGemGetToday(0);
            CacheGame.SetNumCardGetToday(0);
            CacheGame.SetNumUseVideoEndGameOneDay(0);
            // Random.Range with int arguments excludes the upper bound, so the stored index is 1
            // to 5.
            CacheGame.SetIndexRandomVideoEndGameFirst(Random.Range(1, 6));
            CacheGame.SetNumItemEvent(0);
            CacheGame.SetTotalPlayEndless(10);//Endless

            // Rewards are granted after 1 s; the gold is added only if the coin panel exists at
            // that moment, and each VIP bonus above zero adds its item and one line to the toast
            // text.
            ZenveZa.ExtensionMethods.Delay(this, 1f, delegate
            {
                if (CacheGame.GetBuyInfinityPack() == 1)
                {
                    if (PanelCoinGem.Instance != null)
                    {
                        PanelCoinGem.Instance.AddCoinTop(1000, "IAPDaily", "inapp_gold_infinitypack_new");
                    }
                    notifi = I2.Loc.ScriptLocalization.notifi_get_gold_infinity_pack + " : + 1000 " + I2.Loc.ScriptLocalization.gold;
                }
                if (VipBonusValue.itemLife > 0)
                {
                    CacheGame.SetTotalItemLife(CacheGame.GetTotalItemLife() + VipBonusValue.itemLife);
                    notifi = notifi + System.Environment.NewLine + I2.Loc.ScriptLocalization.vip_daily_rewards + " : + 1 " + I2.Loc.ScriptLocalization.life;
                }
                if (VipBonusValue.itemPowerUp > 0)
                {
                    CacheGame.SetTotalItemPowerUp(CacheGame.GetTotalItemPowerUp() + VipBonusValue.itemPowerUp);
                    notifi = notifi + System.Environment.NewLine + I2.Loc.ScriptLocalization.vip_daily_rewards + " : + 1 " + I2.Loc.ScriptLocalization.power_up;
                }
                if (VipBonusValue.ticketLuckyWheel > 0)
                {
                    ZaltebexCacheGame.AddSpinTickets(VipBonusValue.ticketLuckyWheel);
                    notifi = notifi + System.Environment.NewLine + I2.Loc.ScriptLocalization.vip_daily_rewards + " : +1 " + I2.Loc.ScriptLocalization.ticket;
                }
                // Shown as a single toast for 4 seconds only when at least one reward line was
                // added.
                if (notifi != string.Empty)
                {
                    PopupManagerDortalor.Instance.ShowTextNotifiToast(notifi, true, 4f);
                }
            }, false);


            // Casts the integers 1 to the number of enum members to AircraftTypeEnum and resets
            // each per-day usage time, leaving values 4 and 5 untouched.
            int totalAircraft = System.Enum.GetValues(typeof(AircraftTypeEnum)).Length;
            for (int i = 1; i <= totalAircraft; i++)
            {
                if (i != 4 && i != 5)
                {
                    ZaltebexCacheGame.SetAircraftUsedTimePerDay((AircraftTypeEnum)i, 0);
                }
            }
            // Resets the progress of event missions 1 to 4.
            for (int i = 1; i <= 4; i++)
            {
                ZaltebexCacheGame.ResetEventMissionProgress(i);
            }

            // Saved last, so the reset and the reward grant run only on the first home load of
            // each day.
            CacheGame.SetLastDayOpenGame(CachePvp.dateTime.Year * 1000 + CachePvp.dateTime.DayOfYear);
        }
    }
}
