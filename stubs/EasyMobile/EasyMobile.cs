// Stand-in for EasyMobile's runtime and store: the runtime starts once; the store answers unpaid (a purchase fails, a restore finds nothing, no product is owned and there is no subscription on this device) and only a test may complete a purchase that the game asked for, with CompletePurchase; localized prices are those of the game's product list, Resources/IAPProducts.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;
using UnityEngine.Purchasing;

namespace EasyMobile
{
    public static class RuntimeManager
    {
        static bool initialized;

        static RuntimeManager()
        {
            EngineLoop.Resetting += () => initialized = false;
        }

        public static bool IsInitialized()
        {
            return initialized;
        }

        public static void Init()
        {
            initialized = true;
            Debug.Log("EasyMobile runtime initialized");
        }
    }

    public class IAPProduct
    {
        internal IAPProduct(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public static class InAppPurchasing
    {
        static readonly List<string> requested = new List<string>();
        static Dictionary<string, string> prices;

        static InAppPurchasing()
        {
            EngineLoop.Resetting += requested.Clear;
        }

        public static event Action<IAPProduct> PurchaseCompleted;
        public static event Action<IAPProduct> PurchaseFailed;
        public static event Action RestoreCompleted;
        public static event Action RestoreFailed;

        public static void Purchase(string productName)
        {
            requested.Add(productName);
            if (PurchaseFailed != null)
            {
                PurchaseFailed(new IAPProduct(productName));
            }
        }

        public static void CompletePurchase(string productName)
        {
            if (!requested.Remove(productName))
            {
                throw new InvalidOperationException("The game did not ask the store for " + productName);
            }
            if (PurchaseCompleted != null)
            {
                PurchaseCompleted(new IAPProduct(productName));
            }
        }

        public static void RestorePurchases()
        {
            if (RestoreFailed != null)
            {
                RestoreFailed();
            }
        }

        public static bool IsProductOwned(string productName)
        {
            return false;
        }

        public static SubscriptionInfo GetSubscriptionInfo(string productName)
        {
            return null;
        }

        public static ProductMetadata GetProductLocalizedData(string productName)
        {
            if (prices == null)
            {
                prices = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "IAPProducts.json")));
            }
            string price;
            return prices.TryGetValue(productName, out price) ? new ProductMetadata(price) : null;
        }
    }
}

namespace UnityEngine.Purchasing
{
    public enum Result
    {
        True,
        False,
        Unsupported
    }

    /// <summary>
    /// This stub keeps only localizedPriceString; Unity IAP's ProductMetadata also carries
    /// localizedTitle, localizedDescription, isoCurrencyCode and a decimal localizedPrice.
    /// </summary>
    public class ProductMetadata
    {
        public ProductMetadata(string localizedPriceString)
        {
            this.localizedPriceString = localizedPriceString;
        }

        public string localizedPriceString { get; private set; }
    }

    public class SubscriptionInfo
    {
        public string getProductId() { return null; }
        public DateTime getPurchaseDate() { return DateTime.MinValue; }
        public Result isSubscribed() { return Result.False; }
        public Result isExpired() { return Result.True; }
        public Result isCancelled() { return Result.False; }
        public Result isFreeTrial() { return Result.False; }
        public Result isAutoRenewing() { return Result.False; }
        public Result isIntroductoryPricePeriod() { return Result.False; }
        public TimeSpan getRemainingTime() { return TimeSpan.Zero; }
        public TimeSpan getIntroductoryPricePeriod() { return TimeSpan.Zero; }
        public long getIntroductoryPricePeriodCycles() { return 0; }
        public string getIntroductoryPrice() { return null; }
        public DateTime getExpireDate() { return DateTime.MinValue; }
    }
}
