/*
 * Shows a server-pushed notification popup and carries out the action it names, then grants and
 * animates any attached rewards. SetUrl is called first and stores the notification id, action
 * code, display type and reward list, and picks text or a downloaded image for the body. ButtonYes
 * turns the stored action code into a navigation step (shop panel, pack popup, ranking, scene
 * load, rewarded ad or external link) and then calls GetReward. GetReward credits up to three
 * promotion items to the local caches, lays out their reward slots and closes the popup after a
 * delay. ButtonNo and CallbackReward close the popup and report a cancel or OK click with the
 * stored id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.ootii.Messages;
using DorleNoGame.Tools;
using UnityEngine;

public class PopupNotify : MonoBehaviour
{
    /// <summary>
    /// Action code set by SetUrl; ButtonYes switches on it, ButtonNo checks it for "1" and "23",
    /// and its emptiness picks which button group SetUrl shows.
    /// </summary>
    private string url = string.Empty;
    /// <summary>
    /// Notification id, passed back to the server in CSNotifyClick by ButtonNo and CallbackReward.
    /// </summary>
    private long id;
    private string urlImage = string.Empty;
    /// <summary>
    /// Display type from SetUrl; only NOTIFY_TYPE_NOVIDEO_NOCALLBACK changes behaviour, by running
    /// ButtonYes at once.
    /// </summary>
    private int type;
    /// <summary>
    /// Rewards attached to the notification; null means GetReward only closes the popup, and only
    /// the first three entries are ever granted or shown.
    /// </summary>
    private List<PromotionItem> promotions;
    public UILabel lMessage;
    public UI2DSprite sImage;
    /// <summary>
    /// Static hook invoked by action "1" before the shop opens, if any handler is assigned.
    /// </summary>
    public static Action actionSale;
    /// <summary>
    /// Two button groups: urlNull is shown when there is no action code, urlNotNull when there is
    /// one; both are hidden once rewards are shown or the popup auto-runs.
    /// </summary>
    public GameObject urlNull, urlNotNull;
    /// <summary>
    /// Slot lists indexed together by reward position 0 to 2, so each of the five lists needs at
    /// least three elements.
    /// </summary>
    public List<GameObject> listRewardParticle;
    public List<UISprite> listRewardSprite;
    public List<UILabel> listRewardLabel;
    public List<TweenPosition> listTweenPosition;
    public List<TweenAlpha> listTweenAlpha;
    /// <summary>
    /// Hidden by GetReward while reward slots play and shown again by OnEnable, so a reused popup
    /// starts with its frame visible.
    /// </summary>
    public GameObject background;
    public GameObject title;
    /// <summary>
    /// Click results sent with CSNotifyClick: CallbackReward sends CLICK_OK, ButtonNo sends
    /// CLICK_CANCEL.
    /// </summary>
    private const int CLICK_OK = 1;
    private const int CLICK_CANCEL = 0;
    /// <summary>
    /// Guard against repeated ButtonYes presses; set on the first press and cleared 6 seconds later
    /// by a delayed call or by the next OnEnable.
    /// </summary>
    private bool clickYes = false;

    /// <summary>
    /// Resets the click guard and restores the frame each time the popup is shown, because
    /// GetReward may have hidden background and title on the previous showing.
    /// </summary>
    void OnEnable()
    {
        clickYes = false;
        background.SetActive(true);
        title.SetActive(true);
    }

    /// <summary>
    /// Runs the action for the stored code, then grants rewards; for "21" the reward waits for the
    /// rewarded-ad callback instead. With an empty code it only arms the click guard and does
    /// nothing else.
    /// </summary>
    public void ButtonYes()
    {
        // A second press within the 6-second window is ignored, so an action and its reward cannot
        // run twice from double taps.
        if (!clickYes)
        {
            // The reset uses LeanTween's default timing, unlike the close delay in GetReward,
            // which ignores time scale.
            LeanTween.delayedCall(6f, () =>
            {
                clickYes = false;
            });
            clickYes = true;
            // An empty code means the popup is a plain message; rewards are then only reachable
            // through ButtonClose.
            if (!string.IsNullOrEmpty(url))
            {
                switch (url)
                {
                    // Fires the static sale hook, makes the IAP gold button glow, opens the shop
                    // and switches it to the IapGold panel; PopupShop.Instance is checked because
                    // it may not exist until the shop is shown.
                    case "1":
                        if (PopupNotify.actionSale != null)
                        {
                            PopupNotify.actionSale();
                        }
                        if (PanelCoinGem.Instance != null)
                            PanelCoinGem.Instance.ShowGlowButtonIapGold();
                        PopupManagerDortalor.Instance.ShowShopPopup();
                        if (PopupShop.Instance != null)
                            PopupShop.Instance.ShowPanelInShop(TypePanelShowInShop.IapGold);
                        break;
                    case "2":
                        PopupManager.Instance.ShowProfilePopup();
                        break;
                    case "3":
                        PopupManagerDortalor.Instance.ShowShopPopup();
                        if (PopupShop.Instance != null)
                            PopupShop.Instance.ShowPanelInShop(TypePanelShowInShop.Upgrade);
                        break;
                    case "5":
                        PopupManager.Instance.ShowRanking(false);
                        break;
                    case "6":
                        PopupManager.Instance.ShowRankingPVP(false);
                        break;
                    // Opens the VIP pack only if the cached purchase flag is not 1; isServerPush
                    // marks the later purchase flow as started from this push.
                    case "7":
                        if (CacheGame.GetPurchasedVIPPack() != 1)
                        {
                            PopupManagerDortalor.Instance.Show3PackPopup();
                            Popup3Pack.Instance.ShowPackInPopup(TypePackShowInPopup3Pack.VipPack);
                            PopupManagerDortalor.Instance.ChangeDepth3PackPopup();
                            IAPCallbackManager.Instance.isServerPush = true;
                        }
                        break;
                    // Same as "7" with the premium pack but without any purchase check.
                    case "8":
                        PopupManagerDortalor.Instance.Show3PackPopup();
                        Popup3Pack.Instance.ShowPackInPopup(TypePackShowInPopup3Pack.PremiumPack);
                        PopupManagerDortalor.Instance.ChangeDepth3PackPopup();
                        IAPCallbackManager.Instance.isServerPush = true;
                        break;
                    case "9":
                        if (CacheGame.GetPurchasedStarterPack() != 1)
                        {
                            PopupManagerDortalor.Instance.Show3PackPopup();
                            Popup3Pack.Instance.ShowPackInPopup(TypePackShowInPopup3Pack.StarterPack);
                            PopupManagerDortalor.Instance.ChangeDepth3PackPopup();
                            IAPCallbackManager.Instance.isServerPush = true;
                        }
                        break;
                    //ANCHOR no paramater
                    case "-1":
                        Debug.Log("khong lam gi ca");
                        break;
                    case "10":
                        PopupManagerDortalor.Instance.ShowSelectAircraftPopup(SelectDeviceHandler.OpenSelectFromType.FromHome, false);
                        PopupManagerDortalor.Instance.ChangeDepthSelectAircraftPopup();
                        Debug.LogError("case10: " + url);
                        break;
                    case "11":
                        PopupManagerDortalor.Instance.ShowSelectWingmanPopup(WingmanPosType.LeftWingman, SelectDeviceHandler.OpenSelectFromType.FromHome, false);
                        PopupManagerDortalor.Instance.ChangeDepthSelectWingmanPopup();
                        Debug.LogError("case11: " + url);
                        break;
                    case "12":
                        PopupManagerDortalor.Instance.ShowRoyaltyPopup();
                        break;
                    case "13":
                        break;
                    case "14":
                        break;
                    case "15":
                        break;
                    case "16":
                        PopupManager.Instance.ShowRegisterPopup(string.Empty);
                        PopupManager.Instance.ChangeDepthRegisterPopup();
                        break;
                    case "17":
                        LoadingSceneManager.Instance.LoadSceneHomeUI("PVPMain");
                        break;
                    case "18":
                        break;
                    case "19":
                        PopupManagerDortalor.Instance.ShowRatePopup();
                        PopupManagerDortalor.Instance.ChangeDepthRatePopup();
                        break;
                    case "20":
                        break;
                    case "21":
                        // Rewarded-ad path: when a video is ready, the finish listener calls
                        // GetReward after the ad completes; otherwise a toast is shown and no
                        // reward is granted from this press.
                        if (OsAdsManager.Instance.isRewardedVideoAvailable())
                        {
                            OsAdsManager.Instance.AddRewardedListenner(CallBackFinishVideoAds);
                            OsAdsManager.Instance.AddClosedListenner(CallBackClosedVideoAds);
                            OsAdsManager.Instance.ShowRewardedAds(OsAdsManager.LocationClickVideo.btn_video_Sever);
                        }
                        else
                        {
                            PopupManagerDortalor.Instance.ShowTextNotifiToast(I2.Loc.ScriptLocalization.notifi_ads_not_available, false);
                        }
                        break;
                    case "22":
                        PopupManagerDortalor.Instance.ShowShopPopup();
                        if (PopupShop.Instance != null)
                            PopupShop.Instance.ShowPanelInShop(TypePanelShowInShop.IapGold);
                        break;
                    // Sets the server VIP sale flag before opening the VIP pack, without the
                    // purchase check or isServerPush used by "7".
                    case "23":
                        GameContext.serverSaleVipPack = true;
                        PopupManagerDortalor.Instance.Show3PackPopup();
                        Popup3Pack.Instance.ShowPackInPopup(TypePackShowInPopup3Pack.VipPack);
                        PopupManagerDortalor.Instance.ChangeDepth3PackPopup();
                        break;
                    case "24":
                        PopupManagerDortalor.Instance.ShowShopPopup();
                        if (PopupShop.Instance != null)
                            PopupShop.Instance.ShowPanelInShop(TypePanelShowInShop.IapGem);
                        break;
                    // The infinity-pack push is skipped while the shop popup is already open; the
                    // sale gem and gold cases below do the same.
                    case "27":
                        if (!PopupManagerDortalor.Instance.IsActiveShopPopup())
                        {
                            PopupManagerDortalor.Instance.ShowPopupPushInfinityPack();
                        }
                        break;
                    case "28":
                        PopupManagerDortalor.Instance.ShowPopupPushTicketLuckyPack();
                        break;
                    // Codes not listed above are split on commas by length: 4 to 6 characters with
                    // exactly two parts are a sale ("25,500" gives a gem sale of 500), 6 to 8
                    // characters otherwise are item data ("29,1,2" has three parts and takes the
                    // third branch), and anything longer than 2 characters left over opens as a
                    // link, so a link of 6 to 8 characters never reaches OpenURL.
                    default:
                        // A three-character code is split and its second part parsed, with no
                        // other action taken.
                        if (url.Length == 3)
                        {
                            string[] a = url.Split(new char[] { ',' });
                            int g = int.Parse(a[1]);
                        }
                        else if (url.Length >= 4 && url.Length <= 6 && url.Split(',').Length == 2)
                        {
                            // The first part picks the sale kind (25 or 26) and the second is
                            // passed as the amount; int.Parse throws on a non-numeric part, which
                            // leaves ButtonYes before GetReward runs.
                            string[] a = url.Split(new char[] { ',' });
                            int g = int.Parse(a[1]);
                            switch (int.Parse(a[0]))
                            {
                                case 25://sale gem
                                    if (!PopupManagerDortalor.Instance.IsActiveShopPopup())
                                    {
                                        PopupManagerDortalor.Instance.ShowPopupSaleGoldGem("gem", g);
                                    }
                                    break;
                                case 26://sale gold
                                    if (!PopupManagerDortalor.Instance.IsActiveShopPopup())
                                    {
                                        PopupManagerDortalor.Instance.ShowPopupSaleGoldGem("gold", g);
                                    }
                                    break;

                            }
                        }
                        else if (url.Length >= 6 && url.Length <= 8)//popup item
                        {
                            // Three comma parts are expected here: the kind, then d and e; fewer
                            // parts throw on a[2] before any popup opens.
                            string[] a = url.Split(new char[] { ',' });
                            int d = int.Parse(a[1]);
                            int e = int.Parse(a[2]);
                            // For 29 the card-pack popup opens with d and e only if it is not
                            // already marked as selling; for 30 the aircraft sale opens only if
                            // ship e is not unlocked.
                            switch (int.Parse(a[0]))
                            {
                                case 29://mo khoa pack
                                    if (CacheGame.PopupCardPackIsSelling != 1)
                                    {
                                        PopupManagerDortalor.Instance.ShowCardPackPopup();
                                        PopupManagerDortalor.Instance.SetDataCardPackPopup(d, e);
                                        IAPCallbackManager.Instance.isServerPush = true;
                                    }
                                    break;
                                case 30://mo khóa tàu lấy tàu
                                    if (CacheGame.GetSpaceShipIsUnlocked(e) != 1)
                                    {
                                        PopupManagerDortalor.Instance.ShowPopupSaleAircraft(d, e);
                                    }
                                    break;
                            }
                        }
                        else if (url.Length > 2)
                            Application.OpenURL(url);
                        break;
                }
                // Every code except "21" grants rewards right away, including "-1" and the codes
                // with no action; "21" defers to CallBackFinishVideoAds.
                if (!url.Equals("21"))
                {
                    GetReward();
                }
            }
        }
    }

    /// <summary>
    /// Rewarded-ad completion listener registered in ButtonYes; it grants the same rewards as a
    /// normal press.
    /// </summary>
    void CallBackFinishVideoAds()
    {
        GetReward();
    }

    /// <summary>
    /// Close listener for the ad; it only logs, so closing the ad without finishing grants nothing
    /// and leaves the popup open.
    /// </summary>
    void CallBackClosedVideoAds()
    {
        Debug.Log("CallBackClosedVideoAds");
    }

    /// <summary>
    /// Hides the message, image and both button groups, then grants up to three promotions into
    /// reward slots, centres the slots by count and closes the popup 4 seconds later; with no
    /// rewards it closes at once.
    /// </summary>
    void GetReward()
    {
        lMessage.gameObject.SetActive(false);
        sImage.gameObject.SetActive(false);
        urlNull.SetActive(false);
        urlNotNull.SetActive(false);
        // A null list closes the popup immediately in the else branch below.
        if (promotions != null)
        {
            int i = 0;
            // All slots are hidden first so slots left over from an earlier, larger reward set do
            // not stay visible.
            for (int a = 0; a < listRewardParticle.Count; a++)
            {
                listRewardParticle[a].SetActive(false);
            }
            // i counts filled slots; entries after the third fail the i < 3 check and are neither
            // shown nor credited.
            foreach (var b in promotions)
            {
                if (i < 3)
                {
                    // Play then ResetToBeginning restarts each slot's move and fade tweens from
                    // their start, so a reused slot animates again.
                    listRewardParticle[i].SetActive(true);
                    listTweenPosition[i].Play(true);
                    listTweenPosition[i].ResetToBeginning();
                    listTweenAlpha[i].Play(true);
                    listTweenAlpha[i].ResetToBeginning();
                    background.SetActive(false);
                    title.SetActive(false);
                    // The sprite is looked up from the item kind and volume before the
                    // kind-specific credit below.
                    listRewardSprite[i].spriteName = FalconMail.GetSpriteName(b.itemIndex, b.volume);
                    // itemIndex selects what is credited; count-type rewards add volume to a
                    // counter and show it as the label, while unlock-type rewards hide the label.
                    // An index not listed still shows the slot and sprite but credits nothing and
                    // leaves the label as it was.
                    switch (b.itemIndex)
                    {
                        // Coins, gems (2) and energy (31) go through PanelCoinGem only when that
                        // panel exists; otherwise the slot still shows the amount but nothing is
                        // added.
                        case 1:
                            if (PanelCoinGem.Instance != null)
                                PanelCoinGem.Instance.AddCoinTop(b.volume, "PvP", "unknown");
                            listRewardLabel[i].gameObject.SetActive(true);
                            listRewardLabel[i].text = GameContext.FormatNumber(b.volume);
                            break;
                        case 2:
                            if (PanelCoinGem.Instance != null)
                                PanelCoinGem.Instance.AddGemTop(b.volume, "PvP", "unknown");
                            listRewardLabel[i].gameObject.SetActive(true);
                            listRewardLabel[i].text = GameContext.FormatNumber(b.volume);
                            break;
                        case 31:
                            if (PanelCoinGem.Instance != null)
                                PanelCoinGem.Instance.AddEnergyTop(b.volume, "PvP", "unknown");
                            listRewardLabel[i].gameObject.SetActive(true);
                            listRewardLabel[i].text = GameContext.FormatNumber(b.volume);
                            break;
                        case 3:
                            CacheGame.SetTotalItemPowerUp(CacheGame.GetTotalItemPowerUp() + b.volume);
                            listRewardLabel[i].gameObject.SetActive(true);
                            listRewardLabel[i].text = GameContext.FormatNumber(b.volume);
                            break;
                        case 4:
                            CacheGame.SetTotalItemActiveSkill(CacheGame.GetTotalItemActiveSkill() + b.volume);
                            listRewardLabel[i].gameObject.SetActive(true);
                            listRewardLabel[i].text = GameContext.FormatNumber(b.volume);
                            break;
                        case 5:
                            CacheGame.SetTotalItemLife(CacheGame.GetTotalItemLife() + b.volume);
                            listRewardLabel[i].gameObject.SetActive(true);
                            listRewardLabel[i].text = GameContext.FormatNumber(b.volume);
                            break;
                        // For unlocks (6, 7, 27, 8) volume is the first argument of the unlock and
                        // select calls rather than an amount, and OnSelectDeviceItemChange tells
                        // listeners the equipped item changed.
                        case 6:
                            CacheGame.SetSpaceShipIsUnlocked(b.volume, 1);
                            CacheGame.SetSpaceShipUserSelected(b.volume);
                            MessageDispatcher.SendMessage("OnSelectDeviceItemChange");
                            listRewardLabel[i].gameObject.SetActive(false);
                            break;
                        case 7:
                            CacheGame.SetWingManIsUnlocked(b.volume, 1);
                            CacheGame.SetWingManLeftUserSelected(b.volume);
                            MessageDispatcher.SendMessage("OnSelectDeviceItemChange");
                            listRewardLabel[i].gameObject.SetActive(false);
                            break;
                        case 27:
                            CacheGame.SetWingIsUnlocked(b.volume, 1);
                            MessageDispatcher.SendMessage("OnSelectDeviceItemChange");
                            listRewardLabel[i].gameObject.SetActive(false);
                            break;
                        case 8:
                            CacheGame.SetSecondaryWeaponIsUnlocked(b.volume, 1);
                            CacheGame.SetSecondaryWeaponSelected(b.volume);
                            MessageDispatcher.SendMessage("OnSelectDeviceItemChange");
                            listRewardLabel[i].gameObject.SetActive(false);
                            break;
                        case 9:
                            ZaltebexCacheGame.SetSpaceShipGeneralCards(ZaltebexCacheGame.GetSpaceShipGeneralCards() + b.volume, "PvP", string.Empty);
                            listRewardLabel[i].gameObject.SetActive(true);
                            listRewardLabel[i].text = GameContext.FormatNumber(b.volume);
                            break;
                        case 10:
                            ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.BataFD, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.BataFD) + b.volume, "PvP", string.Empty, AircraftTypeEnum.BataFD.ToString());
                            listRewardLabel[i].gameObject.SetActive(true);
                            listRewardLabel[i].text = GameContext.FormatNumber(b.volume);
                            break;
                        case 11:
                            ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.SkyWraith, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.SkyWraith) + b.volume, "PvP", string.Empty, AircraftTypeEnum.SkyWraith.ToString());
                            listRewardLabel[i].gameObject.SetActive(true);
                            listRewardLabel[i].text = GameContext.FormatNumber(b.volume);
                            break;
                        case 12:
                            ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.FuryOfAres, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.FuryOfAres) + b.volume, "PvP", string.Empty, AircraftTypeEnum.FuryOfAres.ToString());
                            listRewardLabel[i].gameObject.SetActive(true);
                            listRewardLabel[i].text = GameContext.FormatNumber(b.volume);
                            break;
                        case 13:
                            ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.MacBird, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.MacBird) + b.volume, "PvP", string.Empty, AircraftTypeEnum.MacBird.ToString());
                            listRewardLabel[i].gameObject.SetActive(true);
                            listRewardLabel[i].text = GameContext.FormatNumber(b.volume);
                            break;
                        case 14:
                            ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.TwilightX, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.TwilightX) + b.volume, "PvP", string.Empty, AircraftTypeEnum.TwilightX.ToString());
                            listRewardLabel[i].gameObject.SetActive(true);
                            listRewardLabel[i].text = GameContext.FormatNumber(b.volume);
                            break;
                        case 24:
                            ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.StarBomb, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.StarBomb) + b.volume, "PvP", string.Empty, AircraftTypeEnum.StarBomb.ToString());
                            listRewardLabel[i].gameObject.SetActive(true);
                            listRewardLabel[i].text = GameContext.FormatNumber(b.volume);
                            break;
                        case 25:
                            ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.IceShard, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.IceShard) + b.volume, "PvP", string.Empty, AircraftTypeEnum.IceShard.ToString());
                            listRewardLabel[i].gameObject.SetActive(true);
                            listRewardLabel[i].text = GameContext.FormatNumber(b.volume);
                            break;
                        case 38:
                            ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.ThunderBolt, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.ThunderBolt) + b.volume, "PvP", string.Empty, AircraftTypeEnum.ThunderBolt.ToString());
                            listRewardLabel[i].gameObject.SetActive(true);
                            listRewardLabel[i].text = GameContext.FormatNumber(b.volume);
                            break;
                        case 15:
                            ZaltebexCacheGame.SetWingmanGeneralCards(ZaltebexCacheGame.GetWingmanGeneralCards() + b.volume, "PvP", string.Empty);
                            listRewardLabel[i].gameObject.SetActive(true);
                            listRewardLabel[i].text = GameContext.FormatNumber(b.volume);
                            break;
                        case 16:
                            ZaltebexCacheGame.SetWingmanCards(WingmanTypeEnum.GatlingGun, ZaltebexCacheGame.GetWingmanCards(WingmanTypeEnum.GatlingGun) + b.volume, "PvP", string.Empty, WingmanTypeEnum.GatlingGun.ToString());
                            listRewardLabel[i].gameObject.SetActive(true);
                            listRewardLabel[i].text = GameContext.FormatNumber(b.volume);
                            break;
                        case 17:
                            ZaltebexCacheGame.SetWingmanCards(WingmanTypeEnum.AutoGatlingGun, ZaltebexCacheGame.GetWingmanCards(WingmanTypeEnum.AutoGatlingGun) + b.volume, "PvP", string.Empty, WingmanTypeEnum.AutoGatlingGun.ToString());
                            listRewardLabel[i].gameObject.SetActive(true);
                            listRewardLabel[i].text = GameContext.FormatNumber(b.volume);
                            break;
                        case 18:
                            ZaltebexCacheGame.SetWingmanCards(WingmanTypeEnum.Lazer, ZaltebexCacheGame.GetWingmanCards(WingmanTypeEnum.Lazer) + b.volume, "PvP", string.Empty, WingmanTypeEnum.Lazer.ToString());
                            listRewardLabel[i].gameObject.SetActive(true);
                            listRewardLabel[i].text = GameContext.FormatNumber(b.volume);
                            break;
                        case 19:
                            ZaltebexCacheGame.SetWingmanCards(WingmanTypeEnum.DoubleGalting, ZaltebexCacheGame.GetWingmanCards(WingmanTypeEnum.DoubleGalting) + b.volume, "PvP", string.Empty, WingmanTypeEnum.DoubleGalting.ToString());
                            listRewardLabel[i].gameObject.SetActive(true);
                            listRewardLabel[i].text = GameContext.FormatNumber(b.volume);
                            break;
                        case 20:
                            ZaltebexCacheGame.SetWingmanCards(WingmanTypeEnum.HomingMissile, ZaltebexCacheGame.GetWingmanCards(WingmanTypeEnum.HomingMissile) + b.volume, "PvP", string.Empty, WingmanTypeEnum.HomingMissile.ToString());
                            listRewardLabel[i].gameObject.SetActive(true);
                            listRewardLabel[i].text = GameContext.FormatNumber(b.volume);
                            break;
                        case 28:
                            ZaltebexCacheGame.SetWingGeneralCards(ZaltebexCacheGame.GetWingGeneralCards() + b.volume, "PvP", string.Empty);
                            listRewardLabel[i].gameObject.SetActive(true);
                            listRewardLabel[i].text = GameContext.FormatNumber(b.volume);
                            break;
                        case 29:
                            ZaltebexCacheGame.SetWingCards(WingTypeEnum.WingOfJustice, ZaltebexCacheGame.GetWingCards(WingTypeEnum.WingOfJustice) + b.volume, "PvP", string.Empty, WingTypeEnum.WingOfJustice.ToString());
                            listRewardLabel[i].gameObject.SetActive(true);
                            listRewardLabel[i].text = GameContext.FormatNumber(b.volume);
                            break;
                        case 30:
                            ZaltebexCacheGame.SetWingCards(WingTypeEnum.WingOfRedemption, ZaltebexCacheGame.GetWingCards(WingTypeEnum.WingOfRedemption) + b.volume, "PvP", string.Empty, WingTypeEnum.WingOfRedemption.ToString());
                            listRewardLabel[i].gameObject.SetActive(true);
                            listRewardLabel[i].text = GameContext.FormatNumber(b.volume);
                            break;
                        case 21:
                            CachePvp.myVipPoint += b.volume;
                            listRewardLabel[i].gameObject.SetActive(true);
                            listRewardLabel[i].text = GameContext.FormatNumber(b.volume);
                            break;
                        case 22:
                            ZaltebexCacheGame.AddSpinTickets(b.volume);
                            listRewardLabel[i].gameObject.SetActive(true);
                            listRewardLabel[i].text = GameContext.FormatNumber(b.volume);
                            break;
                        // Marks the premium pack bought and sets its expiry 7 days after the local
                        // clock's current time; volume is not used.
                        case 23:
                            ZaltebexCacheGame.SetAlreadyPurchasePremiumPack(true);
                            ZaltebexCacheGame.SetPremiumPackExpiredTime(DateTime.Now.AddDays(7));
                            listRewardLabel[i].gameObject.SetActive(false);
                            break;
                        case 37:
                            ZaltebexCacheGame.SetWingCards(WingTypeEnum.WingOfResolution, ZaltebexCacheGame.GetWingCards(WingTypeEnum.WingOfResolution) + b.volume, "PvP", string.Empty, WingTypeEnum.WingOfResolution.ToString());
                            listRewardLabel[i].gameObject.SetActive(true);
                            listRewardLabel[i].text = GameContext.FormatNumber(b.volume);
                            break;
                        case 39:
                            ZaltebexCacheGame.SetWingmanCards(WingmanTypeEnum.LightningBlade, ZaltebexCacheGame.GetWingmanCards(WingmanTypeEnum.LightningBlade) + b.volume, "PvP", string.Empty, WingmanTypeEnum.LightningBlade.ToString());
                            listRewardLabel[i].gameObject.SetActive(true);
                            listRewardLabel[i].text = GameContext.FormatNumber(b.volume);
                            break;
                        case 32:
                            ZaltebexCacheGame.SetWingmanCards(WingmanTypeEnum.Splasher, ZaltebexCacheGame.GetWingmanCards(WingmanTypeEnum.Splasher) + b.volume, "PvP", string.Empty, WingmanTypeEnum.Splasher.ToString());
                            listRewardLabel[i].gameObject.SetActive(true);
                            listRewardLabel[i].text = GameContext.FormatNumber(b.volume);
                            break;
                        case 26:
                            CacheGame.SetBuyInfinityPack(1);
                            listRewardLabel[i].gameObject.SetActive(false);
                            break;
                    }
                    // Only incremented inside the i < 3 block, so after the loop i is the number
                    // of filled slots, at most 3.
                    i += 1;
                }
            }
            Debug.Log("cnt : " + i);
            // Slots are centred on the origin: one slot at 0, two at -75 and 75, three at -150, 0
            // and 150 on the x axis.
            if (i == 1)
            {
                listRewardParticle[0].transform.localPosition = Vector3.zero;
            }
            else if (i == 2)
            {
                listRewardParticle[0].transform.localPosition = new Vector3(-75, 0, 0); ;
                listRewardParticle[1].transform.localPosition = new Vector3(75, 0, 0); ;
            }
            else if (i == 3)
            {
                listRewardParticle[0].transform.localPosition = new Vector3(-150, 0, 0); ;
                listRewardParticle[1].transform.localPosition = Vector3.zero;
                listRewardParticle[2].transform.localPosition = new Vector3(150, 0, 0); ;
            }
            else if (i == 0)
            {
                // A non-null but empty list leaves i at 0 and closes the popup at once, with no
                // delayed close.
                PopupManager.Instance.HideNotifyPopup();
            }
            if (i != 0)
            {
                // The 4-second close ignores time scale, so it still fires if the game is paused
                // with a time scale of 0.
                LeanTween.delayedCall(4f, () =>
                {
                    PopupManager.Instance.HideNotifyPopup();
                }).setIgnoreTimeScale(true);
            }
        }
        else
        {
            PopupManager.Instance.HideNotifyPopup();
        }
    }

    /// <summary>
    /// Close button; grants the attached rewards the same way as after a Yes action, but runs no
    /// action code and sends no click message.
    /// </summary>
    public void ButtonClose()
    {
        GetReward();
    }

    /// <summary>
    /// Declines the notification: closes the popup, keeps the side effects of codes "1" (glow on
    /// the gold IAP button) and "23" (server VIP sale flag), and reports CLICK_CANCEL with the
    /// stored id. No rewards are granted.
    /// </summary>
    public void ButtonNo()
    {
        PopupManager.Instance.HideNotifyPopup();
        if (url.Equals("1"))
        {
            if (PanelCoinGem.Instance != null)
                PanelCoinGem.Instance.ShowGlowButtonIapGold();
        }
        else if (url.Equals("23"))
        {
            GameContext.serverSaleVipPack = true;
        }
        new Mp.Pvp.CSNotifyClick(id, CLICK_CANCEL).Send();
    }

    /// <summary>
    /// Must run before any button handler, since all of them read the fields set here. It also runs
    /// ButtonYes directly for the auto-run notification type.
    /// </summary>
    public void SetUrl(long id, string url, string message, string urlImage, int type, List<PromotionItem> promotions)
    {
        this.id = id;
        this.url = url;
        this.type = type;
        this.promotions = promotions;
        this.urlImage = urlImage;
        // Tells listeners to close any extra popup so it does not show alongside this one.
        MessageDispatcher.SendMessage(EventName.PopupExtra.DisablePopupExtra.ToString());
        if (string.IsNullOrEmpty(url))
        {
            urlNull.SetActive(true);
            urlNotNull.SetActive(false);
        }
        else
        {
            urlNotNull.SetActive(true);
            urlNull.SetActive(false);
        }
        // Exactly one of the text label and the image is shown; with an image link the message
        // text is not set at all.
        if (string.IsNullOrEmpty(urlImage))
        {
            this.lMessage.gameObject.SetActive(true);
            this.sImage.gameObject.SetActive(false);
            this.lMessage.text = message;
        }
        else
        {
            this.lMessage.gameObject.SetActive(false);
            this.sImage.gameObject.SetActive(true);
            // The image loads asynchronously; until it arrives sImage keeps whatever sprite it
            // already had.
            StartCoroutine(DownloadImage(urlImage));
        }
        // Slots start hidden and only appear once GetReward fills them.
        for (int a = 0; a < listRewardParticle.Count; a++)
        {
            listRewardParticle[a].SetActive(false);
        }

        // Auto-run type: the action and rewards run without user input, and both button groups are
        // hidden afterwards. With an empty code ButtonYes does nothing, and only these hide steps
        // take effect.
        if (type == (int)Mp.Pvp.NotifyType.NOTIFY_TYPE_NOVIDEO_NOCALLBACK)
        {
            ButtonYes();
            urlNull.SetActive(false);
            urlNotNull.SetActive(false);
        }
    }

    /// <summary>
    /// Coroutine started by SetUrl; waits for the WWW request to finish before reading its texture.
    /// </summary>
    private IEnumerator DownloadImage(string imageLink)
    {
        WWW www = new WWW(imageLink);
        yield return www;

        Texture2D texture2d = www.texture;
        // On an error or missing texture the sprite is left unchanged; otherwise a sprite covering
        // the whole texture, pivoted at its centre, is assigned.
        if (string.IsNullOrEmpty(www.error) && texture2d != null)
        {
            Sprite sprite = Sprite.Create(texture2d, new Rect(0, 0, texture2d.width, texture2d.height), new Vector2(0.5f, 0.5f));
            sImage.sprite2D = sprite;
        }
        // The request is disposed whether or not the download succeeded.
        www.Dispose();

    }

    /// <summary>
    /// Closes the popup and reports CLICK_OK with the stored id; ButtonYes sends no click message
    /// itself, so this is the only place an OK click is sent.
    /// </summary>
    public void CallbackReward()
    {
        PopupManager.Instance.HideNotifyPopup();
        new Mp.Pvp.CSNotifyClick(id, CLICK_OK).Send();
    }
}
