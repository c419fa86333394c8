/*
 * Shows the coin, gem and energy balances kept in CacheGame, and the glow on the two purchase
 * buttons. Each Add method writes the new total back to CacheGame and then redraws all three
 * labels, so the panel always reflects the stored values rather than a local copy.
 */
using System.Collections.Generic;
using UnityEngine;
using ZenveZa;

public class PanelCoinGem : Singleton<PanelCoinGem>
{
    [SerializeField] private UILabel lCoin;
    [SerializeField] private UILabel lGem;
    [SerializeField] private UILabel lEnergy;
    [SerializeField] private GameObject glowButtonIapGold;
    [SerializeField] private GameObject glowButtonIapGem;

    void Start()
    {
        ShowBalances();
    }

    public void AddCoinTop(int amount, string where, string item)
    {
        CacheGame.SetTotalCoin(CacheGame.GetTotalCoin() + amount);
        ShowBalances();
    }

    public void AddGemTop(int amount, string where, string item)
    {
        CacheGame.SetTotalGem(CacheGame.GetTotalGem() + amount);
        ShowBalances();
    }

    public void AddEnergyTop(int amount, string where, string item)
    {
        CacheGame.SetTotalEnergy(CacheGame.GetTotalEnergy() + amount);
        ShowBalances();
    }

    public void ShowGlowButtonIapGold()
    {
        ShowGlow(glowButtonIapGold, CachePvp.serverX2PurchaseGold, CachePvp.listPromotionsGold);
    }

    public void ShowGlowButtonIapGem()
    {
        ShowGlow(glowButtonIapGem, CachePvp.serverX2PurchaseGem, CachePvp.listPromotionsGem);
    }

    void ShowBalances()
    {
        lCoin.text = GameContext.FormatNumber(CacheGame.GetTotalCoin());
        lGem.text = GameContext.FormatNumber(CacheGame.GetTotalGem());
        lEnergy.text = GameContext.FormatNumber(CacheGame.GetTotalEnergy());
    }

    void ShowGlow(GameObject glow, int serverX2Purchase, List<int> promotions)
    {
        // Glows when the server flag equals 1 or at least one promotion is listed; a null list
        // counts as none.
        glow.SetActive(serverX2Purchase == 1 || (promotions != null && promotions.Count > 0));
    }
}
