/*
 * Runs a boss fight in phases. Each phaseData entry supplies a time limit, a list of normal
 * actions and an optional list of override actions. StartBossAction stops every coroutine on this
 * component and starts a per-second countdown over that phase's timeInPhase. It then runs either
 * the override list, when that list has entries, or the normal list, invoking each entry in order
 * with its own delay. When the countdown ends, ChangePhase moves to the next phase and the cycle
 * restarts, until the last phase. The public Shoot/Show/Add methods look up a named action's
 * bullet data and pass it to the boss's gun parts before triggering them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;
using ZenveZa;

public class BossMotherFBrainClanWarAction : BossAction
{
    /// <summary>
    /// Indexed by phase, and every lookup below reads phaseData[phase], so it needs at least one
    /// entry before StartBossAction runs.
    /// </summary>
    public PhaseDataChangeTime[] phaseData;
    public BossMotherFBrainTargetGun bossGunTarger;
    public BossMotherFBrainVeTinhNho bossVeTinhNho;
    public BossMotherFBrainVeTinhTo bossVeTinhTo;
    /// <summary>
    /// Candidate positions for CircleScale, which picks one at random on each call, so the array
    /// must not be empty.
    /// </summary>
    public Vector3[] listPointAround;
    public BossMotherFBrainCircleScale bossCircleScale;
    public BossMotherFBrainCircleScale bossCircleScalePrefab;

    [HideInInspector]
    public int phase = 0;
    [HideInInspector]
    public int dem = 0;

    [DisplayAsString]
    public float currentTime;

    private void Start()
    {
        base.Start();
        // The circle is created once, at the world origin, and kept hidden. CircleScale later
        // moves and shows this same instance instead of creating another.
        bossCircleScale = Instantiate(bossCircleScalePrefab, Vector3.zero, Quaternion.identity);
        bossCircleScale.gameObject.SetActive(false);
    }

    public void SetTimerBoss(float time)
    {
    }

    /// <summary>
    /// Counts down in whole-second steps, so a fractional time rounds up. With time 2.5 the values
    /// go 1.5, 0.5 and -0.5, and the loop ends after three seconds. The phase only advances if the
    /// object is still active at that point.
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
    /// At the last phase this does nothing, so that phase's countdown ends without restarting its
    /// action lists. Otherwise StartBossAction resets every coroutine for the new phase.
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
    /// Waits timeLoop seconds and then calls LoopAction, which invokes the action and schedules
    /// this wait again. A looping action therefore repeats every timeLoop seconds until
    /// StopAllCoroutines runs. The active check happens before the wait, not after it.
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
    /// Linear search by name in which the last match wins. When nothing matches, index stays 0 and
    /// the first entry is returned instead of null.
    /// </summary>
    public ActionInOverride GetActionInOverride(string actionName)
    {
        int index = 0;
        for (int i = 0; i < phaseData[phase].listActionOverride.actionInOverride.Length; i++)
        {
            if (phaseData[phase].listActionOverride.actionInOverride[i].actionOverrideName.Equals(actionName))
            {
                index = i;
            }
        }
        return phaseData[phase].listActionOverride.actionInOverride[index];
    }

    /// <summary>
    /// Same lookup as GetActionInOverride, but over the current phase's listActionInPhase.
    /// </summary>
    public ActionInPhase GetActionInPhase(string actionName)
    {
        int index = 0;
        for (int i = 0; i < phaseData[phase].listActionInPhase.Length; i++)
        {
            if (phaseData[phase].listActionInPhase[i].actionName.Equals(actionName))
            {
                index = i;
            }
        }
        return phaseData[phase].listActionInPhase[index];
    }

    /// <summary>
    /// Invokes the action at once and then schedules the next run. StartLoopAction calls back here,
    /// which closes the repeat cycle.
    /// </summary>
    public void LoopAction(string actionName, float timeLoop, int phase)
    {
        ActionInPhase act = GetActionInPhase(actionName);
        act.action.Invoke();
        StartCoroutine(StartLoopAction(actionName, timeLoop, phase));
    }

    /// <summary>
    /// Fires the named action's bullets in sequence through ShootBullet. It returns without firing
    /// when that entry has no bullet data.
    /// </summary>
    public void ShootGunInAction(string actionName, int phase)
    {
        ActionInPhase act = GetActionInPhase(actionName);
        if (act.bulletData == null)
            return;
        BulletData[] data = act.bulletData;
        StartCoroutine(ShootBullet(data));
    }

    /// <summary>
    /// Starts each bullet emitter in array order and waits that entry's timeNextShoot before
    /// starting the next. Emitters are only started here, never stopped.
    /// </summary>
    public IEnumerator ShootGunInOverrideAction(BulletData[] bulletData)
    {
        if (bulletData != null)
        {
            for (int i = 0; i < bulletData.Length; i++)
            {
                bulletData[i].bulletInfo.StartShotRoutine();
                yield return new WaitForSeconds(bulletData[i].timeNextShoot);
            }
        }
    }

    /// <summary>
    /// Same sequence as ShootGunInOverrideAction.
    /// </summary>
    public IEnumerator ShootBullet(BulletData[] bulletData)
    {
        if (bulletData != null)
        {
            for (int i = 0; i < bulletData.Length; i++)
            {
                bulletData[i].bulletInfo.StartShotRoutine();
                yield return new WaitForSeconds(bulletData[i].timeNextShoot);
            }
        }
    }

    public void StartBossAction()
    {
        // Clearing all coroutines first ends the previous phase's countdown, loops and action
        // runner, so only one phase drives the boss at a time.
        StopAllCoroutines();
        StartCoroutine(StartCountdownTime(phaseData[phase].timeInPhase));
        // A non-empty override list replaces the normal list for this phase entirely.
        if (phaseData[phase].listActionOverride.actionInOverride.Length == 0)
        {
            StartCoroutine(StartNormalAction());
        }
        else
        {
            StartCoroutine(StartOverrideAction());
        }
    }
    public IEnumerator StartNormalAction()
    {
        dem = 0;
        StopCoroutine(StartOverrideAction());
        // The 1.5 s pause delays the first normal action after every phase start.
        yield return new WaitForSeconds(1.5f);
        for (int i = 0; i < phaseData[phase].listActionInPhase.Length; i++)
        {
            // One-shot entries are invoked once. Looping entries start a repeat cycle through
            // LoopAction that lasts until the next StartBossAction.
            if (!phaseData[phase].listActionInPhase[i].isLoop)
            {
                phaseData[phase].listActionInPhase[i].action.Invoke();
            }
            else
            {
                StopCoroutine(
                    StartLoopAction(
                        phaseData[phase].listActionInPhase[i].actionName,
                         phaseData[phase].listActionInPhase[i].timeLoop,
                         phase
                    )
                );
                LoopAction(phaseData[phase].listActionInPhase[i].actionName, phaseData[phase].listActionInPhase[i].timeLoop, phase);
            }
            // Each entry's timeNextAction is the gap before the next entry starts. For example,
            // with delays of 1 and 2, entries start 1.5 s, 2.5 s and 4.5 s after the phase begins.
            yield return new WaitForSeconds(phaseData[phase].listActionInPhase[i].timeNextAction);
        }
    }
    public IEnumerator StartOverrideAction()
    {
        dem = 0;
        // Runs through the list once with no opening pause, and has no loop option.
        for (int i = 0; i < phaseData[phase].listActionOverride.actionInOverride.Length; i++)
        {
            phaseData[phase].listActionOverride.actionInOverride[i].action.Invoke();
            yield return new WaitForSeconds(phaseData[phase].listActionOverride.actionInOverride[i].timeNextAction);
        }
    }

    public BulletData[] GetBulletDataAction(string actionName)
    {
        ActionInPhase act = GetActionInPhase(actionName);
        return act.bulletData;
    }
    /// <summary>
    /// Gives the target gun the bullet array of the "ShootTarget" entry; because arrays are
    /// references, both objects share one array. Then it starts the gun's effect and delayed
    /// volley.
    /// </summary>
    public void ShootTarget()
    {
        bossGunTarger.bulletData = new BulletData[GetBulletDataAction("ShootTarget").Length];
        bossGunTarger.bulletData = GetBulletDataAction("ShootTarget");
        bossGunTarger.ShootMainWeaponStep1();

    }

    /// <summary>
    /// Same pattern for the VeTinhNho main gun, using the "ShootVeTinhNho" entry.
    /// </summary>
    public void ShootVeTinhNho()
    {
        bossVeTinhNho.bulletDataMainGun = new BulletData[GetBulletDataAction("ShootVeTinhNho").Length];
        bossVeTinhNho.bulletDataMainGun = GetBulletDataAction("ShootVeTinhNho");
        bossVeTinhNho.ShootMainWeaponStep1();
    }

    /// <summary>
    /// Same pattern for the VeTinhNho second gun, using the "ShootVeTinhNhoSecondGun" entry.
    /// </summary>
    public void ShootVeTinhNhoSecondGun()
    {
        bossVeTinhNho.bulletDataSecondGun = new BulletData[GetBulletDataAction("ShootVeTinhNhoSecondGun").Length];
        bossVeTinhNho.bulletDataSecondGun = GetBulletDataAction("ShootVeTinhNhoSecondGun");
        bossVeTinhNho.ShootSecondWeaponStep1();
    }

    public void ChangeSpeedVeTinhTo()
    {
        bossVeTinhTo.ChangeDurationRotation();
    }

    /// <summary>
    /// Only satellites that are currently active start a shield; inactive ones are skipped.
    /// </summary>
    public void ShowShieldVeTinhTo()
    {
        for (int i = 0; i < bossVeTinhTo.listVeTinhTo.Length; i++)
        {
            if (bossVeTinhTo.listVeTinhTo[i].gameObject.activeInHierarchy)
            {
                bossVeTinhTo.listVeTinhTo[i].ShowShieldStep1();
            }
        }
    }

    public void AddVeTinhTo()
    {
        bossVeTinhTo.AddVeTinhPhare2();
    }


    /// <summary>
    /// Reuses the single instance made in Start, so calling this again while the circle is shown
    /// just moves it.
    /// </summary>
    public void CircleScale()
    {
        bossCircleScale.transform.position = listPointAround[Random.Range(0, listPointAround.Length)];
        bossCircleScale.gameObject.SetActive(true);
    }

    public override void Restart()
    {
        base.Restart();
    }

    public override void Die(EnemyKilledBy type = EnemyKilledBy.Player)
    {
        base.Die(type);
    }
}
