/*
 * Bridges EasyMobile in-app purchasing to the game. BuyProduct logs the request and starts a
 * purchase. The completion and failure handlers are attached in Awake and detached in OnDestroy,
 * and both reset isServerPush; on success OnPurchaseSuccessed is raised with the product name.
 */
using System;
using DorleNoGame.Tools;
using EasyMobile;
using UnityEngine;

public class IAPCallbackManager : PersistentSingleton<IAPCallbackManager>
{
    public enum WherePurchase
    {
        shop,
        shop_sale
    }

    /// <summary>
    /// Within this class it only changes the log text in BuyProduct, and both purchase handlers
    /// reset it to false.
    /// </summary>
    public bool isServerPush;

    public event Action<string> OnPurchaseSuccessed;

    protected override void Awake()
    {
        base.Awake();
        InAppPurchasing.PurchaseCompleted += PurchaseCompletedHandler;
        InAppPurchasing.PurchaseFailed += PurchaseFailedHandler;
    }

    void OnDestroy()
    {
        InAppPurchasing.PurchaseCompleted -= PurchaseCompletedHandler;
        InAppPurchasing.PurchaseFailed -= PurchaseFailedHandler;
    }

    public void BuyProduct(string productId, WherePurchase where, string description)
    {
        Debug.Log("BuyProduct " + productId + " from " + where + (isServerPush ? " (server push)" : string.Empty));
        InAppPurchasing.Purchase(productId);
    }

    void PurchaseCompletedHandler(IAPProduct product)
    {
        isServerPush = false;
        // The null check skips the call when nobody has subscribed.
        if (OnPurchaseSuccessed != null)
        {
            OnPurchaseSuccessed(product.Name);
        }
    }

    void PurchaseFailedHandler(IAPProduct product)
    {
        isServerPush = false;
        Debug.Log("Purchase failed: " + product.Name);
    }
}
