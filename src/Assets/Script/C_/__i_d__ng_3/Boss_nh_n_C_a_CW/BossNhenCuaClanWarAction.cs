/*
 * Schedules a phased boss fight from inspector data. StartBossAction clears all coroutines, starts
 * a countdown for the current phase and runs either that phase's override list or its normal list.
 * When the countdown ends, ChangePhase advances and restarts the sequence, stopping at the last
 * phase. Weapon methods look up a named action in the current phase to fetch its bullet data and
 * hand it to child weapon components before their first step. Looping actions re-invoke themselves
 * on a fixed delay through LoopAction and StartLoopAction.
 */
using System.Collections;
using System.Collections.Generic;
using TCore;
using UnityEngine;
using Sirenix.OdinInspector;
using ZenveZa;

public class BossNhenCuaClanWarAction : BossAction
{
    /// <summary>
    /// Indexed by phase; each entry holds the phase duration, an override action list and the
    /// normal action list.
    /// </summary>
    public PhaseDataChangeTime[] phaseData;
    public Animator animBossHead;
    public BossNhenClanWarMainWeapon bossMainWeanponCenter;
    public BossNhenClanWarMainWeaponLeftRight bossMainWeanponLeft;
    public BossNhenClanWarMainWeaponLeftRight bossMainWeanponRight;
    public BossNhenCuaClanWarMissileLeftRight bossNhenCuaMissileLeft;
    public BossNhenCuaClanWarMissileLeftRight bossNhenCuaMissileRight;
    public BossNhenCuaShootRandomBullet bossNhenCuaShootRandom;
    public BossNhenClanWarSpawnSpiderBaby bossSpawnSpiderBaby;

    /// <summary>
    /// Current index into phaseData; every lookup reads it, so a change mid-phase also changes the
    /// data that later lookups return.
    /// </summary>
    [HideInInspector]
    public int phase;
    [HideInInspector]
    public int dem;
    /// <summary>
    /// Seconds left in the phase, updated once per tick for display.
    /// </summary>
    [DisplayAsString]
    public float currentTime;

    #region UNITY_CALLBACK
    void Start()
    {        
        base.Start();
    }

    /// <summary>
    /// Halts the countdown, loops and pending shots; nothing in this class restarts them except
    /// StartBossAction.
    /// </summary>
    private void OnDisable()
    {
        StopAllCoroutines();
    }
    #endregion

    #region Bosstimer
    public void SetTimerBoss(float time)
    {
    }

    /// <summary>
    /// Counts down in one-second ticks. With time 10 it ends after ten seconds and currentTime goes
    /// 9 down to 0. A value like 2.5 ticks to 1.5, 0.5 and -0.5, so it ends after three seconds.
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

    public void ChangePhase()
    {
        // On the last phase nothing happens, so that phase's running actions continue after its
        // timer ends.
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
    #endregion

    #region Loop
    /// <summary>
    /// Waits timeLoop seconds, then calls LoopAction, which starts a new instance of this
    /// coroutine. The action therefore repeats every timeLoop seconds until coroutines are stopped
    /// or the object is inactive when a cycle begins.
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
    /// Scans the current phase's override list, and the last match wins. With no match it returns
    /// the first entry, and an empty list throws.
    /// </summary>
    public ActionInOverride GetActionInOverride(string actionName)
    {
        int idIndex = 0;
        for (int i = 0; i < phaseData[phase].listActionOverride.actionInOverride.Length; i++)
        {
            if (phaseData[phase].listActionOverride.actionInOverride[i].actionOverrideName.Equals(actionName))
                idIndex = i;
        }
        return phaseData[phase].listActionOverride.actionInOverride[idIndex];
    }

    /// <summary>
    /// Follows the same rules as GetActionInOverride, but on the normal action list.
    /// </summary>
    public ActionInPhase GetActionInPhase(string actionName)
    {
        int idIndex = 0;
        for (int i = 0; i < phaseData[phase].listActionInPhase.Length; i++)
        {
            if (phaseData[phase].listActionInPhase[i].actionName.Equals(actionName))
                idIndex = i;
        }
        return phaseData[phase].listActionInPhase[idIndex];
    }

    public void LoopAction(string actionName, float timeLoop, int phase)
    {
        ActionInPhase action = GetActionInPhase(actionName);
        action.action.Invoke();
        StartCoroutine(StartLoopAction(actionName, timeLoop, phase));
    }
    #endregion

    #region StartBossAction and Attack
    /// <summary>
    /// Returns without firing when the action has no bullet data; otherwise fires the data in order
    /// through ShootBullet.
    /// </summary>
    public void ShootGunInAction(string actionName, int phase)
    {
        ActionInPhase action = GetActionInPhase(actionName);
        if (action.bulletData == null)
            return;
        BulletData[] bulletData = action.bulletData;
        StartCoroutine(ShootBullet(bulletData));
    }

    public IEnumerator ShootGunInOverrideAction(BulletData[] bulletData)
    {
        if (bulletData != null)
        {
            foreach (var bullet in bulletData)
            {
                Debug.LogError(bullet.bulletInfo.name);
                bullet.bulletInfo.StartShotRoutine();
                yield return new WaitForSeconds(bullet.timeNextShoot);
            }
        }
    }
    public IEnumerator ShootBullet(BulletData[] bulletData)
    {
        if (bulletData != null)
        {
            foreach (var bullet in bulletData)
            {
                bullet.bulletInfo.StartShotRoutine();
                yield return new WaitForSeconds(bullet.timeNextShoot);
            }
        }
    }

    /// <summary>
    /// StopAllCoroutines cancels the previous phase's countdown, loops and sequences so they cannot
    /// overlap with the new phase. A non-empty override list replaces the normal list for the
    /// phase.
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
    /// Waits 1.5 seconds, then walks the normal list once. One-shot actions are invoked, looping
    /// ones start their self-repeating chain, and each entry's timeNextAction spaces out the next
    /// entry.
    /// </summary>
    public IEnumerator StartNormalAction()
    {
        dem = 0;
        StopCoroutine(StartOverrideAction());
        yield return new WaitForSeconds(1.5f);
        for (int i = 0; i < phaseData[phase].listActionInPhase.Length; i++)
        {
            if (phaseData[phase].listActionInPhase[i].isLoop == false)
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
    /// Invokes each override action once in order, spaced by timeNextAction; nothing loops here.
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
    #endregion

    /// <summary>
    /// Uses the current phase and the first-entry fallback of GetActionInPhase.
    /// </summary>
    public BulletData[] GetBulletDataAction(string actionName)
    {
        ActionInPhase action = GetActionInPhase(actionName);
        return action.bulletData;
    }
    #region Shoot Main Weapons

    public void ShootMainWeaponCenter()
    {
        bossMainWeanponCenter.bulletData = GetBulletDataAction("ShootMainWeaponCenter");
        bossMainWeanponCenter.ShootMainWeaponStep1();
    }

    /// <summary>
    /// Both sides end up holding the same array reference from this phase's
    /// ShootMainWeaponLeftRight action, then start together.
    /// </summary>
    public void ShootMainWeaponLeftRight()
    {
        bossMainWeanponLeft.bulletData = new BulletData[GetBulletDataAction("ShootMainWeaponLeftRight").Length];
        bossMainWeanponRight.bulletData = new BulletData[GetBulletDataAction("ShootMainWeaponLeftRight").Length];
        bossMainWeanponLeft.bulletData = GetBulletDataAction("ShootMainWeaponLeftRight");
        bossMainWeanponRight.bulletData = GetBulletDataAction("ShootMainWeaponLeftRight");
        bossMainWeanponLeft.ShootMainWeaponStep1();
        bossMainWeanponRight.ShootMainWeaponStep1();
    }
    #endregion

    #region Spawn Baby
    public void SpawnBabyEnemy()
    {
        Debug.LogError("SpawnBaby");
        bossSpawnSpiderBaby.ShootMainWeaponStep1();
    }

    #endregion

    #region Shoot Random Bullet
    public void ShootRandomBullet()
    {
        bossNhenCuaShootRandom.ShootBulletRandomStep1();
    }
    #endregion

    #region  Shoot Missile Left-Right
    /// <summary>
    /// Skipped while the boss is inactive; otherwise both launchers get the same ShootMissile data
    /// and begin step 1.
    /// </summary>
    public void ShootMissile()
    {
        if (gameObject.activeInHierarchy)
        {
            bossNhenCuaMissileLeft.bulletData = new BulletData[GetBulletDataAction("ShootMissile").Length];

            bossNhenCuaMissileLeft.bulletData = GetBulletDataAction("ShootMissile");
            bossNhenCuaMissileRight.bulletData = new BulletData[GetBulletDataAction("ShootMissile").Length];
            bossNhenCuaMissileRight.bulletData = GetBulletDataAction("ShootMissile");
            bossNhenCuaMissileLeft.ShootMainWeaponStep1();
            bossNhenCuaMissileRight.ShootMainWeaponStep1();
        }
        
    }
    #endregion

    #region Menu Functions
    public override void Restart()
    {
        base.Restart();
    }

    public override void Die(EnemyKilledBy type = EnemyKilledBy.Player)
    {
        base.Die(type);
    }
    #endregion
}
