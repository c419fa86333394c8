/*
 * Runs the event card shop popup: it shows store prices, starts purchases and, on the purchase
 * callback, adds StarBomb cards to the saved card count. The two combo packs also grant gems and
 * gold, and they can be bought once each. OnEnable subscribes to purchase results and hides combos
 * already bought, using flags stored in CacheGame. Product names belonging to other popups on the
 * same event fall through the switch and are ignored.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using DorleNoGame.Tools;
using ZenveZa;
using TCore;

public class PopupIAPCard : MonoBehaviour {

    public UILabel lTimeEnd;
    public GameObject megaComboObj;
    public GameObject standardComboObj;
    public UIScrollView scrollViewPopupIAPCard;

    #region IAP PRICE
    public UILabel lMegaCombo100Usd;
    public UILabel lStandardCombo50Usd;
    public UILabel lPrice_Inapp1Usd;
    public UILabel lPrice_Inapp2Usd;
    public UILabel lPrice_Inapp5Usd;
    public UILabel lPrice_Inapp10Usd;
    public UILabel lPrice_Inapp15Usd;
    public UILabel lPrice_napp20Usd;
    #endregion

    /// <summary> Key: productName - value: numCardGift </summary>
    private Dictionary<string, int> GetNumCardByProductName = new Dictionary<string, int>()
    {
        { "inapp_event_black_1usd" ,10},/*-----10*/
        { "inapp_event_black_2usd" ,21},/*-----21*/
        { "inapp_event_black_5usd" ,55},/*-----55*/
        { "inapp_event_black_10usd" ,120},/*-----120*/
        { "inapp_event_black_15usd" , 200},/*-----200*/
        { "inapp_event_black_20usd" , 320},/*-----320*/
        { "inapp_event_black_50usd" ,320},/*----320*/
        { "inapp_event_black_100usd" ,560},/*-----560*/
    };
    #region OVERIDE method
    // Use this for initialization
    void Start () {
        SetTextPrice();
	}
    #endregion

    public void SetPackStart()
    {
        // When the mega combo is hidden, the standard combo moves into its slot so the list has no
        // gap. The hidden object keeps its local position, so this move still works after it is
        // disabled.
        if (CacheGame.ValueBuyedMegaCombo == 1)
        {
            megaComboObj.SetActive(false);

            standardComboObj.transform.localPosition = megaComboObj.transform.localPosition;
            scrollViewPopupIAPCard.ResetPosition();
        }
        // Checked after the mega branch, so when both combos were bought, both end up hidden.
        if (CacheGame.ValueBuyedStandardCombo == 1)
        {
            standardComboObj.SetActive(false);
            scrollViewPopupIAPCard.ResetPosition();
        }

    }
    void SetTextPrice()
    {
        lPrice_Inapp1Usd.text = string.Empty + DortalorUtils.GetIapLocalizedPrice("inapp_event_black_1usd");
        lPrice_Inapp2Usd.text = string.Empty + DortalorUtils.GetIapLocalizedPrice("inapp_event_black_2usd");
        lPrice_Inapp5Usd.text = string.Empty + DortalorUtils.GetIapLocalizedPrice("inapp_event_black_5usd");
        lPrice_Inapp10Usd.text = string.Empty + DortalorUtils.GetIapLocalizedPrice("inapp_event_black_10usd");
        lPrice_Inapp15Usd.text = string.Empty + DortalorUtils.GetIapLocalizedPrice("inapp_event_black_15usd");
        lPrice_napp20Usd.text = string.Empty + DortalorUtils.GetIapLocalizedPrice("inapp_event_black_20usd");
        lStandardCombo50Usd.text = string.Empty + DortalorUtils.GetIapLocalizedPrice("inapp_event_black_50usd");
        lMegaCombo100Usd.text = string.Empty + DortalorUtils.GetIapLocalizedPrice("inapp_event_black_100usd");
    }

    //BUTTON
    public void Btn_InApp_1USD()
    {
        SoundManager.PlayClickButton();
        // Every product in this popup is tagged as a plain shop purchase, with no sale check.
        IAPCallbackManager.Instance.BuyProduct("inapp_event_black_1usd", IAPCallbackManager.WherePurchase.shop, string.Empty);
    }
    public void Btn_InApp_2USD()
    {
        SoundManager.PlayClickButton();
        IAPCallbackManager.Instance.BuyProduct("inapp_event_black_2usd", IAPCallbackManager.WherePurchase.shop, string.Empty);
    }
    public void Btn_InApp_5USD()
    {
        SoundManager.PlayClickButton();
        IAPCallbackManager.Instance.BuyProduct("inapp_event_black_5usd", IAPCallbackManager.WherePurchase.shop, string.Empty);
    }
    public void Btn_InApp_10USD()
    {
        SoundManager.PlayClickButton();
        IAPCallbackManager.Instance.BuyProduct("inapp_event_black_10usd", IAPCallbackManager.WherePurchase.shop, string.Empty);
    }
    public void Btn_InApp_15USD()
    {
        SoundManager.PlayClickButton();
        IAPCallbackManager.Instance.BuyProduct("inapp_event_black_15usd", IAPCallbackManager.WherePurchase.shop, string.Empty);
    }
    public void Btn_InApp_20USD()
    {
        SoundManager.PlayClickButton();
        IAPCallbackManager.Instance.BuyProduct("inapp_event_black_20usd", IAPCallbackManager.WherePurchase.shop, string.Empty);
    }
    public void Btn_InApp_50USD()
    {
        SoundManager.PlayClickButton();
        IAPCallbackManager.Instance.BuyProduct("inapp_event_black_50usd", IAPCallbackManager.WherePurchase.shop, string.Empty);
    }

    public void Btn_InApp_100USD()
    {
        SoundManager.PlayClickButton();
        IAPCallbackManager.Instance.BuyProduct("inapp_event_black_100usd", IAPCallbackManager.WherePurchase.shop, string.Empty);
    }

    private void OnEnable()
    {
        IAPCallbackManager.Instance.OnPurchaseSuccessed += OnPurchaseSuccessed;
        SetPackStart();
    }
    private void OnDisable()
    {
        IAPCallbackManager.Instance.OnPurchaseSuccessed -= OnPurchaseSuccessed;
        // Stops any coroutines started on this component, so none keep running while the popup is
        // hidden.
        StopAllCoroutines();
    }
    #region IAP PURCHASE CALLS	
    void OnPurchaseSuccessed(string productName)
    {
        switch (productName)
        {
            case "inapp_event_black_1usd":
                // New total = saved StarBomb card count + this product's table value. Example: 40
                // saved cards plus the 1usd product gives 50.
                ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.StarBomb, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.StarBomb) + GetNumCardByProductName["inapp_event_black_1usd"], "IAP", AircraftTypeEnum.StarBomb.ToString(), AircraftTypeEnum.StarBomb.ToString());
                ShowNotifiComplete(GetNumCardByProductName["inapp_event_black_1usd"], " Starbomb Card");
                break;
            case "inapp_event_black_2usd":
                ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.StarBomb, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.StarBomb) + GetNumCardByProductName["inapp_event_black_2usd"], "IAP", AircraftTypeEnum.StarBomb.ToString(), AircraftTypeEnum.StarBomb.ToString());
                ShowNotifiComplete(GetNumCardByProductName["inapp_event_black_2usd"], " Starbomb Card");
                break;
            case "inapp_event_black_5usd":
                ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.StarBomb, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.StarBomb) + GetNumCardByProductName["inapp_event_black_5usd"], "IAP", AircraftTypeEnum.StarBomb.ToString(), AircraftTypeEnum.StarBomb.ToString());
                ShowNotifiComplete(GetNumCardByProductName["inapp_event_black_5usd"], " Starbomb Card");
                break;
            case "inapp_event_black_10usd":
                ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.StarBomb, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.StarBomb) + GetNumCardByProductName["inapp_event_black_10usd"], "IAP", AircraftTypeEnum.StarBomb.ToString(), AircraftTypeEnum.StarBomb.ToString());
                ShowNotifiComplete(GetNumCardByProductName["inapp_event_black_10usd"], " Starbomb Card");

                break;
            case "inapp_event_black_15usd":
                ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.StarBomb, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.StarBomb) + GetNumCardByProductName["inapp_event_black_15usd"], "IAP", AircraftTypeEnum.StarBomb.ToString(), AircraftTypeEnum.StarBomb.ToString());
                ShowNotifiComplete(GetNumCardByProductName["inapp_event_black_15usd"], " Starbomb Card");


                break;
            case "inapp_event_black_20usd":
                ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.StarBomb, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.StarBomb) + GetNumCardByProductName["inapp_event_black_20usd"], "IAP", AircraftTypeEnum.StarBomb.ToString(), AircraftTypeEnum.StarBomb.ToString());
                ShowNotifiComplete(GetNumCardByProductName["inapp_event_black_20usd"], " Starbomb Card");

                break;
            case "inapp_event_black_50usd":
                // Gems and gold are skipped when no PanelCoinGem instance exists. The cards and
                // the bought flag below are still applied.
                if (PanelCoinGem.Instance != null)
                {
                    PanelCoinGem.Instance.AddGemTop(500, "IAP", "inapp_event_black_50usd");
                    PanelCoinGem.Instance.AddCoinTop(120000, "IAP", "inapp_event_black_50usd");
                }
                
                ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.StarBomb, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.StarBomb) + GetNumCardByProductName["inapp_event_black_50usd"], "IAP", AircraftTypeEnum.StarBomb.ToString(), AircraftTypeEnum.StarBomb.ToString());
                // The gem and gold amounts in this text are written out by hand and must be kept
                // equal to the values passed to AddGemTop and AddCoinTop above.
                ShowNotifiComplete(GetNumCardByProductName["inapp_event_black_50usd"], " Starbomb Card"
                    + Environment.NewLine + "500 gem" + Environment.NewLine + "120.000 gold");
                // Saving the flag lets SetPackStart keep this combo hidden the next time the popup
                // opens.
                CacheGame.ValueBuyedStandardCombo = 1;

                standardComboObj.SetActive(false);
                scrollViewPopupIAPCard.ResetPosition();
                break;
            case "inapp_event_black_100usd":
                if (PanelCoinGem.Instance != null)
                {
                    PanelCoinGem.Instance.AddGemTop(2300, "IAP", "inapp_event_black_100usd");
                    PanelCoinGem.Instance.AddCoinTop(750000, "IAP", "inapp_event_black_100usd");
                }

                ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.StarBomb, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.StarBomb) + GetNumCardByProductName["inapp_event_black_100usd"], "IAP", AircraftTypeEnum.StarBomb.ToString(), AircraftTypeEnum.StarBomb.ToString());
                ShowNotifiComplete(GetNumCardByProductName["inapp_event_black_100usd"], " Starbomb Card"
                    + Environment.NewLine + "2.300 gem" + Environment.NewLine + "750.000 gold");
                CacheGame.ValueBuyedMegaCombo = 1;
                megaComboObj.SetActive(false);
                // Repeats the layout step from SetPackStart immediately, so the standard combo
                // takes the mega slot without waiting for the popup to reopen.
                standardComboObj.transform.localPosition = megaComboObj.transform.localPosition;
                scrollViewPopupIAPCard.ResetPosition();
                break;

        }
    }
    /// <summary>
    /// Every caller passes the number of cards granted as numGemAdd. The toast appears after 0.56
    /// seconds, even while time scale is zero.
    /// </summary>
    void ShowNotifiComplete(int numGemAdd, string typeGift)
    {
        LeanTween.delayedCall(0.56f, () => {
            ZenveZa.Singleton<PopupManagerDortalor>.Instance.ShowTextNotifiToast(I2.Loc.ScriptLocalization.Notifi_HaveReceived_ChangeKey.Replace("%{reward}", " +" + numGemAdd+ typeGift), true, 1.8f, 0.1f);
        }).setIgnoreTimeScale(true);
    }
    #endregion

}
