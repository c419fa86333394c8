/*
 * Looks up an IAP product's localized price string through EasyMobile, and returns an empty string
 * when no metadata comes back.
 */
using EasyMobile;
using UnityEngine.Purchasing;

namespace DorleNoGame.Tools
{
    public static class DortalorUtils
    {
        public static string GetIapLocalizedPrice(string productId)
        {
            ProductMetadata data = InAppPurchasing.GetProductLocalizedData(productId);
            return data != null ? data.localizedPriceString : string.Empty;
        }
    }
}
