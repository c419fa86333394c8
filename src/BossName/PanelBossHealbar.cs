/*
 * Shows, updates and hides the boss health bar. Each update re-activates the bar before passing
 * the current and maximum HP to it.
 */
using UnityEngine;
using ZenveZa;

public class PanelBossHealbar : Singleton<PanelBossHealbar>
{
    public UILabel lTimerBossEvent;

    [SerializeField] private EnemyHPbar bossHealbar;

    public void ChangeBossHealbar(int currentHP, int maxHP)
    {
        bossHealbar.gameObject.SetActive(true);
        bossHealbar.ChangeHPBar(currentHP, maxHP);
    }

    public void HideBossHealbar()
    {
        bossHealbar.gameObject.SetActive(false);
    }
}
