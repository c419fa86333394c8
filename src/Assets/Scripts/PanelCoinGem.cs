using System.Collections.Generic;
using UnityEngine;
using ZenveZa;

public class PanelCoinGem : Singleton<PanelCoinGem>
{
    [SerializeField] private GameObject glowButtonIapGold;
    [SerializeField] private GameObject glowButtonIapGem;

    public void ShowGlowButtonIapGold()
    {
        ShowGlow(glowButtonIapGold, CachePvp.serverX2PurchaseGold, CachePvp.listPromotionsGold);
    }

    public void ShowGlowButtonIapGem()
    {
        ShowGlow(glowButtonIapGem, CachePvp.serverX2PurchaseGem, CachePvp.listPromotionsGem);
    }

    void ShowGlow(GameObject glow, int serverX2Purchase, List<int> promotions)
    {
        glow.SetActive(serverX2Purchase == 1 || (promotions != null && promotions.Count > 0));
    }
}
