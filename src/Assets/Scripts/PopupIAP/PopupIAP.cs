/*
 * Runs the gold shop popup: it shows store prices, decides how much gold each pack grants right
 * now, starts purchases and pays out gold when the purchase callback arrives. Awake records each
 * pack's starting slot position. OnEnable and each successful purchase call SetSalePackStart,
 * which either reorders packs and applies server-driven double-gold promotions or applies the
 * one-time double-gold offer for packs never bought. Those paths write numGoldSaleUse into every
 * pack entry, and OnPurchaseSuccessed later pays exactly that stored amount. Purchase flags and
 * promotion lists live in the shared CacheGame and CachePvp state.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using DorleNoGame.Tools;
using ZenveZa;
using TCore;
using I2.Loc;

public class PopupIAP : MonoBehaviour
{
    public UIScrollView scrollViewPopupIAP;
    public GameObject objInfinityPack; 
    public UILabel lPrice_InfinityPack;
    public int numCoin_InappInfinity = 10000;
    /// <summary>
    /// Pack order in this array is fixed: entry i is the pack with 1-based number i+1. Server order
    /// lists, promotion lists, button handlers and the one-time purchase flags all rely on that
    /// numbering.
    /// </summary>
    public ListPackIAPGold[] listPackIAPGold;
    [Serializable]
    public class ListPackIAPGold
    {
        [Tooltip("ty le roi ra Item")]
        public GameObject itemObj;
        public UISprite sBgPack; 
        public GameObject titleOrigiObj;
        public GameObject titleOneTimeObj;
        public int numGoldOrigi;
        public GameObject saleObj;
        [HideInInspector]
        public int numGoldSaleUse;
    }  
    public UILabel lPrice_Inapp1Usd;
    public UILabel lPrice_Inapp5Usd;
    public UILabel lPrice_Inapp10Usd;
    public UILabel lPrice_Inapp20Usd;
    public UILabel lPrice_Inapp50Usd;
    public UILabel lPrice_InappGem100USD;
    [HideInInspector]
    public List<Vector3> listPosOrigi;

    void Awake()
    {
        // Cleared first so that repeated Awake calls never leave stale positions ahead of the new
        // ones.
        listPosOrigi.Clear();
        for (int i = 0; i < listPackIAPGold.Length; i++)
        {
            listPosOrigi.Add(listPackIAPGold[i].itemObj.transform.localPosition);
        }
    }

	#region OVERIDE method
	// Use this for initialization
	void Start () {
        SetTextPrice();
	}
	#endregion

    //SET DATA
    IAPCallbackManager.WherePurchase getTypeProductLogServer(int indexProduct)
    {
        if (CachePvp.serverX2PurchaseGold == 1)
        {
            return IAPCallbackManager.WherePurchase.shop_sale;
        }
        else
        {
            if (CachePvp.listPromotionsGold != null)
            {
                for (int i = 0; i < CachePvp.listPromotionsGold.Count; i++)
                {
                    if (indexProduct == CachePvp.listPromotionsGold[i])
                    {
                        return IAPCallbackManager.WherePurchase.shop_sale;
                    }
                }
            }            
        }        
        
        return IAPCallbackManager.WherePurchase.shop;
           
    }
    
    public void SortItemBySever()
    {
        // Entry i of listOrdersGold is a 1-based pack number, and that pack is moved to the i-th
        // recorded slot. Example: [3,1,2] puts pack 3 in the first slot, pack 1 in the second and
        // pack 2 in the third. Every entry must lie within 1..pack count, and the list must be no
        // longer than listPosOrigi.
        for (int i = 0; i < CachePvp.listOrdersGold.Count; i++)
        {
            listPackIAPGold[CachePvp.listOrdersGold[i]-1].itemObj.transform.localPosition = listPosOrigi[i];
        }
    }

    //SALE
    public void SetSalePackStart()
    {
        if (CachePvp.sCClientConfig.turnOnPurchaseOneTime == 0)
        {
            // SetSaleAllPack resets every pack, so it must run before SetListPackX2FirstBuy. In
            // the other order, the per-pack promotions would be overwritten.
            SortItemBySever();

            SetSaleAllPack();
            SetListPackX2FirstBuy();
        }
        else
        {
            SetDataBuyOneTime();
        }

        if (PanelCoinGem.Instance != null)
            PanelCoinGem.Instance.ShowGlowButtonIapGold();

        // Once the infinity pack is bought it stays hidden. Resetting the scroll view lets the
        // list lay out again without the gap.
        if (CacheGame.GetBuyInfinityPack() == 1)
        {
            objInfinityPack.SetActive(false);
            scrollViewPopupIAP.ResetPosition();
        }
    }
    void SetDataBuyOneTime()
    {
        Debug.LogError("SetDataBuyOneTime");
        for (int i = 0; i < listPackIAPGold.Length; i++)
        {
            // A flag of 0 means this pack was never bought, so the offer doubles its gold.
            // Example: numGoldOrigi 500 gives numGoldSaleUse 1000, with the sale badge, background
            // and one-time title switched on.
            if (CacheGame.GetInappGoldOneTime(i + 1) == 0)
            {
                listPackIAPGold[i].saleObj.SetActive(true);
                listPackIAPGold[i].numGoldSaleUse = listPackIAPGold[i].numGoldOrigi * 2;

                listPackIAPGold[i].sBgPack.spriteName = "IAP_itemBG3";
                listPackIAPGold[i].titleOrigiObj.SetActive(false);
                listPackIAPGold[i].titleOneTimeObj.SetActive(true);
            }
            else
            {
                listPackIAPGold[i].saleObj.SetActive(false);
                listPackIAPGold[i].numGoldSaleUse = listPackIAPGold[i].numGoldOrigi;

                listPackIAPGold[i].sBgPack.spriteName = "IAP_itemBG2";
                listPackIAPGold[i].titleOrigiObj.SetActive(true);
                listPackIAPGold[i].titleOneTimeObj.SetActive(false);
            }
        }
    }
    void SetSaleAllPack()
    {
        // A global flag of 1 doubles every pack but keeps the normal title. Otherwise every pack
        // returns to its base amount and look.
        if (CachePvp.serverX2PurchaseGold == 1)
        {
            for (int i = 0; i < listPackIAPGold.Length; i++)
            {
                listPackIAPGold[i].saleObj.SetActive(true);
                listPackIAPGold[i].numGoldSaleUse = listPackIAPGold[i].numGoldOrigi * 2;

                listPackIAPGold[i].sBgPack.spriteName = "IAP_itemBG3";
                listPackIAPGold[i].titleOrigiObj.SetActive(true);
                listPackIAPGold[i].titleOneTimeObj.SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < listPackIAPGold.Length; i++)
            {
                listPackIAPGold[i].saleObj.SetActive(false);
                listPackIAPGold[i].numGoldSaleUse = listPackIAPGold[i].numGoldOrigi;

                listPackIAPGold[i].sBgPack.spriteName = "IAP_itemBG2";
                listPackIAPGold[i].titleOrigiObj.SetActive(true);
                listPackIAPGold[i].titleOneTimeObj.SetActive(false);
            }
        }
    }
    void SetListPackX2FirstBuy()
    {
        // With no promotion list, the state from SetSaleAllPack is left as it is.
        if (CachePvp.listPromotionsGold == null) return;
        for (int i = 0; i < CachePvp.listPromotionsGold.Count; i++)
        {
            SetOnePackX2FirstBuy(CachePvp.listPromotionsGold[i]);
        }
    }
    void SetOnePackX2FirstBuy(int indexPack)
    {
        // Pack numbers are 1-based, so only values from 1 to the array length map to an entry.
        // Anything else, including 0 and negatives, is skipped.
        if (indexPack > listPackIAPGold.Length || indexPack < 1) return;

        // When the global flag is on, SetSaleAllPack has already doubled every pack, so nothing is
        // left to change here.
        if (CachePvp.serverX2PurchaseGold == 1) return;

        // Unlike the other sale paths, this one leaves the title objects as they are.
        listPackIAPGold[indexPack - 1].numGoldSaleUse = listPackIAPGold[indexPack - 1].numGoldOrigi * 2;
        listPackIAPGold[indexPack - 1].sBgPack.spriteName = "IAP_itemBG3";
        listPackIAPGold[indexPack - 1].saleObj.SetActive(true);
    }

    void SetTextPrice()
    {
        // Prefixing string.Empty turns each looked-up store price into label text.
        lPrice_Inapp1Usd.text = string.Empty + DortalorUtils.GetIapLocalizedPrice("inapp_2usd");
        lPrice_Inapp5Usd.text = string.Empty + DortalorUtils.GetIapLocalizedPrice("inapp_gold_5usd");
        lPrice_Inapp10Usd.text = string.Empty + DortalorUtils.GetIapLocalizedPrice("inapp_10usd");
        lPrice_Inapp20Usd.text = string.Empty + DortalorUtils.GetIapLocalizedPrice("inapp_20usd");
        lPrice_Inapp50Usd.text = string.Empty + DortalorUtils.GetIapLocalizedPrice("inapp_gold_50usd");
        lPrice_InappGem100USD.text = string.Empty + DortalorUtils.GetIapLocalizedPrice("inapp_100usd");
        lPrice_InfinityPack.text = string.Empty + DortalorUtils.GetIapLocalizedPrice("inapp_gold_infinitypack_new");
    }
    //BUTTON
    public void Btn_InApp_1USD()
    {
        SoundManager.PlayClickButton();
        // The number passed to getTypeProductLogServer matches this pack's position in
        // listPackIAPGold. Buttons and payouts must keep the same numbering.
        IAPCallbackManager.Instance.BuyProduct("inapp_2usd", getTypeProductLogServer(1), string.Empty);
    }
    public void Btn_InApp_5USD()
    {
        SoundManager.PlayClickButton();
        IAPCallbackManager.Instance.BuyProduct("inapp_gold_5usd", getTypeProductLogServer(2), string.Empty);
    }
    public void Btn_InApp_10USD()
    {
        SoundManager.PlayClickButton();
        IAPCallbackManager.Instance.BuyProduct("inapp_10usd", getTypeProductLogServer(3), string.Empty);
    }
    public void Btn_InApp_20USD()
    {
        SoundManager.PlayClickButton();
        IAPCallbackManager.Instance.BuyProduct("inapp_20usd", getTypeProductLogServer(4), string.Empty);
    }
    public void Btn_InApp_50USD()
    {
        SoundManager.PlayClickButton();
        IAPCallbackManager.Instance.BuyProduct("inapp_gold_50usd", getTypeProductLogServer(5), string.Empty);
    }

    public void Btn_InApp_100USD()
    {
        SoundManager.PlayClickButton();
        IAPCallbackManager.Instance.BuyProduct("inapp_100usd", getTypeProductLogServer(6), string.Empty);
    }
    public void Btn_InApp_InfinityPack()
    {
        SoundManager.PlayClickButton();
        IAPCallbackManager.Instance.BuyProduct("inapp_gold_infinitypack_new", getTypeProductLogServer(-1), string.Empty);
    }

    #region IAP PURCHASE CALLS	
    void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable keeps exactly one handler attached while
        // the popup is active. The refresh after it makes sure the amounts shown match what a
        // purchase will pay.
        IAPCallbackManager.Instance.OnPurchaseSuccessed += OnPurchaseSuccessed;
        SetSalePackStart();
    }
    void OnDisable()
    {
        IAPCallbackManager.Instance.OnPurchaseSuccessed -= OnPurchaseSuccessed;
    }
    /// <summary>
    /// Pays the numGoldSaleUse stored at the last refresh, then marks the pack as bought. Example:
    /// a never-bought 500-gold pack pays 1000 before its flag is set. Product names not listed here
    /// only trigger the refresh at the end.
    /// </summary>
    void OnPurchaseSuccessed(string productName)
    {
        switch (productName)
        {
            case "inapp_2usd":
                PanelCoinGem.Instance.AddCoinTop(listPackIAPGold[0].numGoldSaleUse,"IAP", "inapp_2usd");
                ShowNotifiComplete(listPackIAPGold[0].numGoldSaleUse, " gold");
                CacheGame.SetInappGoldOneTime(1,1);
                break;
            case "inapp_gold_5usd":
                PanelCoinGem.Instance.AddCoinTop(listPackIAPGold[1].numGoldSaleUse, "IAP", "inapp_gold_5usd");
                ShowNotifiComplete(listPackIAPGold[1].numGoldSaleUse, " gold");
                CacheGame.SetInappGoldOneTime(2, 1);
                break;
            case "inapp_10usd":
                PanelCoinGem.Instance.AddCoinTop(listPackIAPGold[2].numGoldSaleUse, "IAP", "inapp_10usd");
                ShowNotifiComplete(listPackIAPGold[2].numGoldSaleUse, " gold");
                CacheGame.SetInappGoldOneTime(3, 1);
                break;
            case "inapp_20usd":
                PanelCoinGem.Instance.AddCoinTop(listPackIAPGold[3].numGoldSaleUse, "IAP", "inapp_20usd");
                ShowNotifiComplete(listPackIAPGold[3].numGoldSaleUse, " gold");
                CacheGame.SetInappGoldOneTime(4, 1);
                break;
            case "inapp_gold_50usd":
                PanelCoinGem.Instance.AddCoinTop(listPackIAPGold[4].numGoldSaleUse, "IAP", "inapp_gold_50usd");
                ShowNotifiComplete(listPackIAPGold[4].numGoldSaleUse, " gold");
                CacheGame.SetInappGoldOneTime(5, 1);
                break;
            case "inapp_100usd":

                PanelCoinGem.Instance.AddCoinTop(listPackIAPGold[5].numGoldSaleUse, "IAP", "inapp_100usd");
                ShowNotifiComplete(listPackIAPGold[5].numGoldSaleUse, " gold");
                CacheGame.SetInappGoldOneTime(6, 1);
                break;
            case "inapp_gold_infinitypack_new":
                PanelCoinGem.Instance.AddCoinTop(numCoin_InappInfinity, "IAP", "inapp_gold_infinitypack_new");
                ShowNotifiComplete(numCoin_InappInfinity, " gold");
                CacheGame.SetBuyInfinityPack(1);
                break;

        }
        // Recomputes every pack right after the flag change, so a one-time pack drops back to its
        // base amount for the next purchase.
        SetSalePackStart();

    }
    void ShowNotifiComplete(int numCoinAdd, string typeGift) {
        // The toast is delayed and ignores time scale, so it still appears while the game is
        // paused. "%{reward}" in the localized text becomes, for example, " +1000 gold".
        LeanTween.delayedCall(0.56f, () => {
            ZenveZa.Singleton<PopupManagerDortalor>.Instance.ShowTextNotifiToast(ScriptLocalization.Notifi_HaveReceived_ChangeKey.Replace("%{reward}", " +"+ numCoinAdd + typeGift), true, 1.8f, 0.1f);
        }).setIgnoreTimeScale(true);
    }
    #endregion

}
