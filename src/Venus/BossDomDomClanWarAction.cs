/*
 * Runs the boss as a sequence of timed phases read from phaseData. StartBossAction clears every
 * running coroutine and starts a countdown for the current phase. It then runs either the phase's
 * override list, when that list has entries, or its normal action list. When the countdown ends,
 * ChangePhase moves to the next phase and restarts the cycle. The final phase is never left.
 * Action entries call the Shoot methods below, which look up bullet data by action name in the
 * current phase and pass it to the matching weapon component.
 */
using ZenveZa;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossDomDomClanWarAction : BossAction
{
    /// <summary>
    /// Indexed by phase; each entry supplies timeInPhase, the normal action list and the override
    /// list.
    /// </summary>
    public PhaseDataChangeTime[] phaseData;
    public BossDomDomChuaTargetGun bossTargetGun;
    public BossDomDomChuaMainWeaponCenter bossMainWeanponCenter;
    public BossDomDomMainWeaponLeftRight bossMainWeanponLeftRight;
    public BossDomDomChuaLaserGunLeftRight bossDomDomChuaLaserLeftRight;
    public BossDomDomChuaMainWeaponRau bossMainWeanponRau;

    /// <summary>
    /// phase is the current index into phaseData; ChangePhase keeps it within the array.
    /// </summary>
    [HideInInspector]
    public int phase, dem;

    /// <summary>
    /// Remaining seconds of the current phase, updated once per second by StartCountdownTime.
    /// </summary>
    [Sirenix.OdinInspector.DisplayAsString]
    public float currentTime;

    private void Start()
    {
        base.Start();
    }

    public void SetTimerBoss(float time)
    {
    }

    /// <summary>
    /// Counts down in whole-second ticks while time is above zero, so fractional times round up.
    /// For example, 5.5 goes 4.5, 3.5, 2.5, 1.5, 0.5, -0.5, which is six ticks, or six seconds.
    /// </summary>
    public IEnumerator StartCountdownTime(float time)
    {
        while (time > 0)
        {
            yield return new WaitForSeconds(1f);
            time--;
            currentTime = time;
        }
        if (gameObject.activeInHierarchy)
        {
            ChangePhase();
        }
    }

    /// <summary>
    /// On the last phase nothing happens, so its countdown simply ends and its running action
    /// coroutines carry on.
    /// </summary>
    public void ChangePhase()
    {
        if (phase < phaseData.Length - 1)
        {
            phase++;
            if (phase > phaseData.Length - 1)
            {
                phase = phaseData.Length - 1;
            }
            StartBossAction();
        }
    }

    /// <summary>
    /// LoopAction invokes the action and starts this coroutine again, so a looping action repeats
    /// every timeLoop seconds until StartBossAction calls StopAllCoroutines. It also stops if the
    /// object is inactive when the coroutine begins.
    /// </summary>
    public IEnumerator StartLoopAction(string actionName, float timeLoop, int phase)
    {
        if (gameObject.activeInHierarchy)
        {
            yield return new WaitForSeconds(timeLoop);
            LoopAction(actionName, timeLoop, phase);
        }
        else
        {
            StopAllCoroutines();
        }
    }

    /// <summary>
    /// Keeps the last entry whose name matches. If no name matches it returns entry 0, and an empty
    /// override list throws an index error.
    /// </summary>
    public ActionInOverride GetActionInOverride(string actionName)
    {
        int a = 0;
        for (int i = 0; i < phaseData[phase].listActionOverride.actionInOverride.Length; i++)
        {

            if (phaseData[phase].listActionOverride.actionInOverride[i].actionOverrideName.Equals(actionName))
            {
                a = i;
            }

        }

        return phaseData[phase].listActionOverride.actionInOverride[a];
    }

    /// <summary>
    /// Same lookup over the normal action list: a duplicate name resolves to the last entry, an
    /// unknown name falls back to entry 0, and an empty list throws.
    /// </summary>
    public ActionInPhase GetActionInPhase(string actionName)
    {
        int a = 0;
        for (int i = 0; i < phaseData[phase].listActionInPhase.Length; i++)
        {

            if (phaseData[phase].listActionInPhase[i].actionName.Equals(actionName))
            {
                a = i;
            }

        }

        return phaseData[phase].listActionInPhase[a];
    }

    public void LoopAction(string actionName, float timeLoop, int phase)
    {
        var temp = GetActionInPhase(actionName);
        temp.action.Invoke();
        StartCoroutine(StartLoopAction(actionName, timeLoop, phase));
    }

    public void ShootGunInAction(string actionName, int phase)
    {
        var temp = GetActionInPhase(actionName);
        if (temp.bulletData == null) return;
        var arrTemp = temp.bulletData;
        StartCoroutine(ShootBullet(arrTemp));
    }

    public IEnumerator ShootGunInOverrideAction(BulletData[] bulletData)
    {
        if (bulletData != null)
        {
            foreach (var item in bulletData)
            {
                item.bulletInfo.StartShotRoutine();
                yield return new WaitForSeconds(item.timeNextShoot);
            }
        }
    }

    /// <summary>
    /// Starts each controller in turn, waiting that entry's timeNextShoot between them; the body
    /// matches ShootGunInOverrideAction.
    /// </summary>
    public IEnumerator ShootBullet(BulletData[] bulletData)
    {
        if (bulletData != null)
        {
            foreach (var item in bulletData)
            {
                item.bulletInfo.StartShotRoutine();
                yield return new WaitForSeconds(item.timeNextShoot);
            }
        }
    }

    /// <summary>
    /// StopAllCoroutines comes first so that the previous phase's countdown, loops and action
    /// sequence cannot keep running alongside the new phase's.
    /// </summary>
    public void StartBossAction()
    {
        StopAllCoroutines();
        StartCoroutine(StartCountdownTime(phaseData[phase].timeInPhase));
        if (phaseData[phase].listActionOverride.actionInOverride.Length == 0)
        {
            StartCoroutine(StartNormalAction());
        }
        else
        {
            StartCoroutine(StartOverrideAction());
        }
    }

    /// <summary>
    /// Waits 1.5 s, then goes through the list in order. A non-looping entry is invoked once; a
    /// looping entry starts its repeat cycle. Each entry's timeNextAction is waited before the next
    /// entry.
    /// </summary>
    public IEnumerator StartNormalAction()
    {
        dem = 0;
        StopCoroutine(StartOverrideAction());
        yield return new WaitForSeconds(1.5f);
        for (int i = 0; i < phaseData[phase].listActionInPhase.Length; i++)
        {
            if (!phaseData[phase].listActionInPhase[i].isLoop)
            {
                phaseData[phase].listActionInPhase[i].action.Invoke();
            }
            else
            {
                StopCoroutine(StartLoopAction(phaseData[phase].listActionInPhase[i].actionName, phaseData[phase].listActionInPhase[i].timeLoop, phase));
                LoopAction(phaseData[phase].listActionInPhase[i].actionName, phaseData[phase].listActionInPhase[i].timeLoop, phase);
            }
            yield return new WaitForSeconds(phaseData[phase].listActionInPhase[i].timeNextAction);
        }
    }

    /// <summary>
    /// Runs the override list once, with no opening delay, waiting timeNextAction after each entry.
    /// </summary>
    public IEnumerator StartOverrideAction()
    {
        dem = 0;
        for (int i = 0; i < phaseData[phase].listActionOverride.actionInOverride.Length; i++)
        {
            phaseData[phase].listActionOverride.actionInOverride[i].action.Invoke();
            yield return new WaitForSeconds(phaseData[phase].listActionOverride.actionInOverride[i].timeNextAction);
        }
    }

    public BulletData[] GetBulletDataAction(string actionName)
    {
        var action = GetActionInPhase(actionName);
        return action.bulletData;
    }

    #region SHOOT_NO_PHASE_ID
    /// <summary>
    /// Each Shoot method below uses its own name as the action name, so a phase entry must carry
    /// that exact actionName. Otherwise GetActionInPhase returns entry 0's bullet data.
    /// </summary>
    public void ShootTargetDuoi()
    {
        bossTargetGun.bulletData = new BulletData[GetBulletDataAction("ShootTargetDuoi").Length];
        bossTargetGun.bulletData = GetBulletDataAction("ShootTargetDuoi");
        bossTargetGun.ShootMainWeaponStep1();
    }

    public void ShootRau()
    {
        bossMainWeanponRau.ShootMainWeaponStep1();
    }

    public void ShootMainWeanponCenter()
    {
        bossMainWeanponCenter.bulletData = new BulletData[GetBulletDataAction("ShootMainWeanponCenter").Length];
        bossMainWeanponCenter.bulletData = GetBulletDataAction("ShootMainWeanponCenter");
        bossMainWeanponCenter.ShootMainWeaponStep1();
    }

    public void ShootMainWeanponLeftRight()
    {
        bossMainWeanponLeftRight.ShootMainWeaponStep1();
    }

    public void ShootLaserLeftRight()
    {
        bossDomDomChuaLaserLeftRight.bulletdata = new BulletData[GetBulletDataAction("ShootLaserLeftRight").Length];
        bossDomDomChuaLaserLeftRight.bulletdata = GetBulletDataAction("ShootLaserLeftRight");
        bossDomDomChuaLaserLeftRight.ShootMainWeaponStep1();
    }

    public void ShootPlasma()
    {
        bossTargetGun.ShootPlasmaStep1();
    }
    #endregion
    public override void Restart()
    {
        base.Restart();
    }

    public override void Die(EnemyKilledBy type = EnemyKilledBy.Player)
    {
        base.Die(type);
    }
}
