/*
 * Fills the royalty membership popup and handles its buttons. It shows store prices, benefit texts
 * built from localized templates with fixed numbers, and picks the 7-day trial or 7-day normal
 * button from a cached subscribed-before flag and the store's subscription info. While the popup
 * is enabled it listens for purchase successes. A success for any of the three membership products
 * grants 1000 gold and 40 gems, marks the pack subscribed and stores the reward time. Start runs
 * CheckRewardDaily, which grants the same amounts at most once per calendar day while HomeInitData
 * reports a subscription.
 */
using System;
using UnityEngine;
using DorleNoGame.Tools;
using TCore;
using I2.Loc;

public class PopupRoyalty : MonoBehaviour
{
    [SerializeField]
    UILabel lGemDaily;
    [SerializeField]
    UILabel lGoldDaily;
    [SerializeField]
    UILabel lFreeRevive;
    [SerializeField]
    UILabel lAircraftSkill;
    [SerializeField]
    UILabel lGoldCampain;

    [SerializeField]
    UILabel l30DaysTitle;
    [SerializeField]
    UILabel l90DaysTitle;
    [SerializeField]
    UILabel l7DaysTrialPrice;
    [SerializeField]
    UILabel l7DaysPrice;
    [SerializeField]
    UILabel l30DaysPrice;
    [SerializeField]
    UILabel l90DaysPrice;
    [SerializeField]
    UILabel lMonthPlural;

    [SerializeField]
    GameObject btn7DaysTrial;
    [SerializeField]
    GameObject btn7DaysNormal;
    [SerializeField]
    GameObject noticeSub_IOS;
    [SerializeField]
    GameObject noticeSub_Android;
    /// <summary>
    /// Runs once per instance. Prices come from the store's localized price for each product id,
    /// and the daily reward check runs after them.
    /// </summary>
    void Start()
    {
        Debug.LogError("l7DaysTrialPrice: " + (l7DaysTrialPrice == null));
        // The trial and normal labels both read the price of the same 7-day product.
        l7DaysTrialPrice.text = DortalorUtils.GetIapLocalizedPrice("royalty_membership_7_days");
        l7DaysPrice.text = DortalorUtils.GetIapLocalizedPrice("royalty_membership_7_days");
        l30DaysPrice.text = DortalorUtils.GetIapLocalizedPrice("royalty_membership_30_days");
        l90DaysPrice.text = DortalorUtils.GetIapLocalizedPrice("royalty_membership_90_days");

        CheckRewardDaily();
    }

    void OnEnable()
    {
        // Added on enable and removed in OnDisable, so purchase callbacks reach this popup only
        // while it is active.
        PersistentSingleton<IAPCallbackManager>.Instance.OnPurchaseSuccessed += OnPurchaseSuccessed;

        Debug.LogError("lGemDaily: " + (lGemDaily == null));
        // The 40 gems and 1000 gold shown here are the same amounts that OnPurchaseSuccessed and
        // CheckRewardDaily grant, so change them together.
        lGemDaily.text = ScriptLocalization.royal_pack_gem_daily.Replace("%{number}", "40");
        lGoldDaily.text = ScriptLocalization.royal_pack_gold_daily.Replace("%{number}", "1000");
        lFreeRevive.text = ScriptLocalization.royal_pack_revive_cost;
        lAircraftSkill.text = ScriptLocalization.royal_pack_extra_aircraft_skill.Replace("%{number}", "1");
        lGoldCampain.text = ScriptLocalization.royal_pack_percent_gold_level.Replace("%{percent_number}", "30");
        // Both titles use one template, each with its own percent: 20 for 30 days and 50 for 90
        // days.
        l30DaysTitle.text = ScriptLocalization.royal_pack_month_title.Replace("%{percent_number}", "20");
        l90DaysTitle.text = ScriptLocalization.royal_pack_month_title.Replace("%{percent_number}", "50");
        lMonthPlural.text = ScriptLocalization.month_plural.Replace("%{number}", "3");
        UpdateUI();

    }
    void OnDisable()
    {
        PersistentSingleton<IAPCallbackManager>.Instance.OnPurchaseSuccessed -= OnPurchaseSuccessed;
    }

    void UpdateUI()
    {
        noticeSub_IOS.SetActive(false);
        noticeSub_Android.SetActive(true);

        // A flag other than 1 shows the trial button. With flag 1, the trial button shows only
        // when the store reports isFreeTrial as Result.True; a null info or any other result shows
        // the normal button.
        if (ZaltebexCacheGame.GetIsRoyalPackSubscribedBefore() == 1)
        {
            var subscriptionInfo = EasyMobile.InAppPurchasing.GetSubscriptionInfo("royalty_membership_7_days");
            if (subscriptionInfo != null)
            {
                if (subscriptionInfo.isFreeTrial().Equals(UnityEngine.Purchasing.Result.True))
                {
                    btn7DaysTrial.SetActive(true);
                    btn7DaysNormal.SetActive(false);
                }
                else
                {
                    btn7DaysTrial.SetActive(false);
                    btn7DaysNormal.SetActive(true);
                }
            }
            else
            {
                btn7DaysTrial.SetActive(false);
                btn7DaysNormal.SetActive(true);
            }
        }
        else
        {
            btn7DaysTrial.SetActive(true);
            btn7DaysNormal.SetActive(false);
        }
    }

    public void OnClickBtnClose()
    {
        SoundManager.PlayClickButton();
        PopupManagerDortalor.Instance.HideRoyaltyPopup();
    }

    public void OnClickBtn7DaysTrial()
    {
        SoundManager.PlayClickButton();
        // With the flag at 1, no purchase starts here; a toast appears only when the store reports
        // a free trial. Without the flag, the 7-day purchase starts.
        if (ZaltebexCacheGame.GetIsRoyalPackSubscribedBefore() == 1)
        {
            var subscriptionInfo = EasyMobile.InAppPurchasing.GetSubscriptionInfo("royalty_membership_7_days");
            if (subscriptionInfo != null)
            {
                Debug.LogError("OnClickBtn7DaysTrial: isFreeTrial: " + subscriptionInfo.isFreeTrial());
                if (subscriptionInfo.isFreeTrial().Equals(UnityEngine.Purchasing.Result.True))
                {
                    PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.msg_royalty_pack_is_trial); 
                }
            }
        }
        else
        {
            IAPCallbackManager.Instance.BuyProduct("royalty_membership_7_days", IAPCallbackManager.WherePurchase.shop, "Royalty Membership 7 days");
            Debug.LogError("OnClickBtn7DaysTrial: BuyProduct");  
        }

        // The info is fetched again after the branch, whichever branch ran, and every field is
        // logged; a null info returns early.
        var info = EasyMobile.InAppPurchasing.GetSubscriptionInfo("royalty_membership_7_days");
        if (info == null)
        {
            Debug.Log("The subscription information of this product could not be retrieved.");
            return;
        }
        Debug.LogError("============================== 7 days ==================================");
        Debug.LogError("Product ID: " + info.getProductId());
        Debug.LogError("Purchase Date: " + info.getPurchaseDate());
        Debug.LogError("Is Subscribed: " + info.isSubscribed());
        Debug.LogError("Is Expired: " + info.isExpired());
        Debug.LogError("Is Cancelled: " + info.isCancelled());
        Debug.LogError("Is FreeTrial: " + info.isFreeTrial());
        Debug.LogError("Is Auto Renewing: " + info.isAutoRenewing());
        Debug.LogError("Remaining Time: " + info.getRemainingTime().ToString());
        Debug.LogError("Is Introductory Price Period: " + info.isIntroductoryPricePeriod());
        Debug.LogError("Introductory Price Period: " + info.getIntroductoryPricePeriod().ToString());
        Debug.LogError("Introductory Price Period Cycles: " + info.getIntroductoryPricePeriodCycles());
        Debug.LogError("Introductory Price: " + info.getIntroductoryPrice());
        Debug.LogError("Expire Date: " + info.getExpireDate());
    }
    public void OnClickBtnBuy7DaysNormal()
    {
        SoundManager.PlayClickButton();
        // With the flag at 1, a purchase starts unless the store reports an active subscription,
        // which shows a toast instead. A null info also starts a purchase.
        if (ZaltebexCacheGame.GetIsRoyalPackSubscribedBefore() == 1)
        {
            var subscriptionInfo = EasyMobile.InAppPurchasing.GetSubscriptionInfo("royalty_membership_7_days");
            if (subscriptionInfo != null)
            {
                if (subscriptionInfo.isSubscribed().Equals(UnityEngine.Purchasing.Result.True))
                {
                    PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.msg_royalty_pack_is_subscribed);
                    Debug.LogError("OnClickBtnBuy7DaysNormal: isSubscribed: " + subscriptionInfo.isSubscribed());
                }
                else
                {
                    IAPCallbackManager.Instance.BuyProduct("royalty_membership_7_days", IAPCallbackManager.WherePurchase.shop, "Royalty Membership 7 days");
                    Debug.LogError("OnClickBtnBuy7DaysNormal: BuyProduct");
                }
            }
            else
            {
                IAPCallbackManager.Instance.BuyProduct("royalty_membership_7_days", IAPCallbackManager.WherePurchase.shop, "Royalty Membership 7 days");
                Debug.LogError("OnClickBtnBuy7DaysNormal: BuyProduct");
            }
        }

        var info = EasyMobile.InAppPurchasing.GetSubscriptionInfo("royalty_membership_7_days");
        if (info == null)
        {
            Debug.LogError("The subscription information of this product could not be retrieved.");
            return;
        }
        Debug.LogError("============================== 7 days ==================================");
        Debug.LogError("Product ID: " + info.getProductId());
        Debug.LogError("Purchase Date: " + info.getPurchaseDate());
        Debug.LogError("Is Subscribed: " + info.isSubscribed());
        Debug.LogError("Is Expired: " + info.isExpired());
        Debug.LogError("Is Cancelled: " + info.isCancelled());
        Debug.LogError("Is FreeTrial: " + info.isFreeTrial());
        Debug.LogError("Is Auto Renewing: " + info.isAutoRenewing());
        Debug.LogError("Remaining Time: " + info.getRemainingTime().ToString());
        Debug.LogError("Is Introductory Price Period: " + info.isIntroductoryPricePeriod());
        Debug.LogError("Introductory Price Period: " + info.getIntroductoryPricePeriod().ToString());
        Debug.LogError("Introductory Price Period Cycles: " + info.getIntroductoryPricePeriodCycles());
        Debug.LogError("Introductory Price: " + info.getIntroductoryPrice());
        Debug.LogError("Expire Date: " + info.getExpireDate());
    }

    public void OnClickBtnBuy30Days()
    {
        SoundManager.PlayClickButton();
        // The 30-day purchase starts at once, with no subscription or flag check.
        IAPCallbackManager.Instance.BuyProduct("royalty_membership_30_days", IAPCallbackManager.WherePurchase.shop, "Royalty Membership 30 days");
    }
    public void OnClickBtnBuy90Days() 
    {
        SoundManager.PlayClickButton(); 
        // Reads only the 7-day product's ownership and subscription info and logs them; a null
        // info returns early.
        var owned = EasyMobile.InAppPurchasing.IsProductOwned("royalty_membership_7_days");
        Debug.LogError("Owned: " + owned);

        var info = EasyMobile.InAppPurchasing.GetSubscriptionInfo("royalty_membership_7_days");
        if (info == null)
        {
            Debug.LogError("The subscription information of this product could not be retrieved.");
            return;
        }
        Debug.LogError("============================== 7 days ==================================");
        Debug.LogError("Product ID: " + info.getProductId());
        Debug.LogError("Purchase Date: " + info.getPurchaseDate());
        Debug.LogError("Is Subscribed: " + info.isSubscribed());
        Debug.LogError("Is Expired: " + info.isExpired());
        Debug.LogError("Is Cancelled: " + info.isCancelled());
        Debug.LogError("Is FreeTrial: " + info.isFreeTrial());
        Debug.LogError("Is Auto Renewing: " + info.isAutoRenewing());
        Debug.LogError("Remaining Time: " + info.getRemainingTime().ToString());
        Debug.LogError("Is Introductory Price Period: " + info.isIntroductoryPricePeriod());
        Debug.LogError("Introductory Price Period: " + info.getIntroductoryPricePeriod().ToString());
        Debug.LogError("Introductory Price Period Cycles: " + info.getIntroductoryPricePeriodCycles());
        Debug.LogError("Introductory Price: " + info.getIntroductoryPrice());
        Debug.LogError("Expire Date: " + info.getExpireDate());
    }

    void OnPurchaseSuccessed(string productName)
    {
        // Only the three membership product ids grant rewards; any other product name is ignored.
        if ((productName == "royalty_membership_7_days" || productName == "royalty_membership_30_days" || productName == "royalty_membership_90_days"))
        {
            // Nothing is granted or flagged when PanelCoinGem has no instance, and that includes
            // the subscribed-before flag.
            if (PanelCoinGem.Instance != null)
            {
                ZaltebexCacheGame.SetIsRoyalPackSubscribedBefore(1);
                PanelCoinGem.Instance.AddCoinTop(1000, "IAP", productName);
                PanelCoinGem.Instance.AddGemTop(40, "IAP", productName);
                HomeInitData.isRoyalPackSubscribed = true;
                PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.title_reward_from_royalty_pack + Environment.NewLine + " + 1000 " + ScriptLocalization.gold + Environment.NewLine + " + 40 " + ScriptLocalization.gem, true, 4f, 0.5f);
                // Storing the purchase time stops CheckRewardDaily from granting a second reward
                // on the same day.
                ZaltebexCacheGame.SetRoyalPackRewardTime(CachePvp.dateTime);
            }
        }
    }

    void CheckRewardDaily()
    {
        Debug.LogError("HomeInitData.isRoyalPackSubscribed: " + HomeInitData.isRoyalPackSubscribed);  
        // HomeInitData's flag and a live PanelCoinGem are both required, since the reward goes
        // through PanelCoinGem.
        if (HomeInitData.isRoyalPackSubscribed && PanelCoinGem.Instance != null)
        {
            var lastTime = ZaltebexCacheGame.GetRoyalPackRewardTime();
            Debug.LogError("lastTime: " + lastTime + "--CachePvp.dateTime:" + CachePvp.dateTime);
            // A grant happens when the last reward is more than a day old, or when it is earlier
            // and on a different day of the month. Last 23:00 on the 5th and now 01:00 on the 6th:
            // the second clause is true. Last 08:00 and now 20:00 on the same day: both clauses
            // are false.
            if (lastTime < CachePvp.dateTime.AddDays(-1) || (lastTime < CachePvp.dateTime && lastTime.Day != CachePvp.dateTime.Day))
            {
                PanelCoinGem.Instance.AddCoinTop(1000, "IAPDaily", "royalty_membership_7_days");
                PanelCoinGem.Instance.AddGemTop(40, "IAPDaily", "royalty_membership_7_days");
                PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.title_reward_from_royalty_pack + Environment.NewLine + " + 1000 " + ScriptLocalization.gold + Environment.NewLine + " + 40 " + ScriptLocalization.gem, true, 4f, 0.5f);
                // Now becomes the new last reward time, so later checks that same day find no gap.
                ZaltebexCacheGame.SetRoyalPackRewardTime(CachePvp.dateTime);
            }
        }
    }

    public void OnClickBtnTermsOfUse() {
        Application.OpenURL("https://studio.example/terms-and-condition");
    }

    public void OnClickBtnPrivacyPolicy() {
        Application.OpenURL("https://studio.example/privacy-policy");
    }
}
