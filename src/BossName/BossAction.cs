/*
 * Moves a boss along a cycle of spline paths and triggers its attack logic once. Start hooks the
 * mover's end event before calling Restart, which resets health and flags, shows the health bar
 * and starts the first path. The first movement end after each Restart sends StartBossAction to
 * this GameObject. Dying stops the mover and hides the bar.
 */
using SWS;
using UnityEngine;
using ZenveZa;

public class BossAction : BaseEnemy
{
    public PathManager[] listPath;

    [HideInInspector] public bool bossFx;
    [HideInInspector] public bool bossDamged;

    private int indexPath;
    private bool isStartBossAction;

    protected void Start()
    {
        M_SplineMove.movementEndEvent.AddListener(OnMovementEnd);
        Restart();
    }

    public virtual void Restart()
    {
        currentHP = maxHP;
        bossFx = false;
        bossDamged = false;
        isRemoved = false;
        isStartBossAction = false;
        indexPath = 0;
        Singleton<PanelBossHealbar>.Instance.ChangeBossHealbar(currentHP, maxHP);
        SetNextPath();
    }

    public void SetNextPath()
    {
        if (listPath.Length > 0)
        {
            M_SplineMove.pathContainer = listPath[indexPath];
            // Wraps the index around; with three paths, indexPath goes 0, 1, 2, 0. With no paths
            // nothing moves, so no end event arrives and StartBossAction is never sent from here.
            indexPath = (indexPath + 1) % listPath.Length;
            M_SplineMove.StartMove();
        }
    }

    void OnMovementEnd()
    {
        if (!isStartBossAction)
        {
            isStartBossAction = true;
            SendMessage("StartBossAction");
        }
    }

    public override void Die(EnemyKilledBy type = EnemyKilledBy.Player)
    {
        M_SplineMove.Stop();
        Singleton<PanelBossHealbar>.Instance.HideBossHealbar();
        base.Die(type);
    }
}
