/*
 * Copies the "shop" reply into CachePvp: the gold and gem order and promotion lists, the x2
 * purchase values and the first tab index. It then calls the gold and gem glow-button methods on
 * PanelCoinGem if an instance of that panel exists.
 */
using System.Collections.Generic;
using ZenveZa;

namespace Mp.Pvp
{
    
    public class SCShop : OSNet.SCMessage
    {
        public List<int> ordersGold;
        public List<int> promotionsGold;
        public int serverX2PurchaseGold;
        public List<int> ordersGem;
        public List<int> promotionsGem;
        public int serverX2PurchaseGem;
        public int firstTabIndex;
        public SCShop()
        {
        }

        public override string GetEvent()
        {
            return "shop";
        }

        public override void OnData()
        {
            CachePvp.listOrdersGold = ordersGold;
            CachePvp.listPromotionsGold = promotionsGold;
            CachePvp.listOrdersGem = ordersGem;
            CachePvp.listPromotionsGem = promotionsGem;
            CachePvp.serverX2PurchaseGold = serverX2PurchaseGold;
            CachePvp.serverX2PurchaseGem = serverX2PurchaseGem;
            CachePvp.FirstTabIndex = firstTabIndex;

            // The cache is written before this check, so the shop data is kept even when no panel
            // exists.
            if (Singleton<PanelCoinGem>.Instance != null)
            {
                Singleton<PanelCoinGem>.Instance.ShowGlowButtonIapGold();
                Singleton<PanelCoinGem>.Instance.ShowGlowButtonIapGem();
            }
        }
    }
}
