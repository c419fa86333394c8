/*
 * Runs a timed, phase-based boss: each phaseData entry gives a phase its duration and an ordered
 * action list, and the field phase picks which entry every lookup reads. StartBossAction resets
 * the skill effects, stops every coroutine on this component, starts the phase countdown, then
 * plays either the override list or the normal list. When the countdown reaches zero it calls
 * ChangePhase, which advances phase and calls StartBossAction again, so phases chain until the
 * last one. Actions are found by name, looping ones reschedule themselves one coroutine per
 * repetition, and the skill methods fire bullet patterns through UbhShotCtrl components.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using PathologicalGames;
using Sirenix.OdinInspector;
using skn;
using ZenveZa;
using TCore;
using UnityEngine;

public class BossBirdBrainPhaseTime : BossAction
{
    /// <summary>
    /// Ordered phases; phase indexes into this array, and every lookup below reads the entry at
    /// that index.
    /// </summary>
    public PhaseDataChangeTime[] phaseData;

    /// <summary>
    /// Index of the current phase. ChangePhase clamps it to phaseData.Length - 1, and the name
    /// lookups read this field rather than their phase arguments.
    /// </summary>
    [HideInInspector] public int phase;

    /// <summary>
    /// Seconds left in the phase countdown, shown read-only in the inspector. ChangePhase resets it
    /// to zero.
    /// </summary>
    [DisplayAsString]public float currentTime;

    [HideInInspector]
    public int dem;
    public ParticleSystem rageParticle;
    public ParticleSystem overLoadParticle;
    public Animator anim;
    private Transform player;
    private CircleCollider2D collider;
    private Vector3 startArrow;

    #region effect

    /// <summary>
    /// StartShootSkill2Phase1 plays these in sequence, and StartBossAction stops and hides them at
    /// every phase start.
    /// </summary>
    public ParticleSystem[] effectSkill2;
    /// <summary>
    /// These play the same role for StartShootSkill2Phase2.
    /// </summary>
    public ParticleSystem[] effGun2Phase2;
    public override void Restart()
    {
        base.Restart();
    }

    public override void Die(EnemyKilledBy type = EnemyKilledBy.Player)
    {
        base.Die(type);
    }

    /// <summary>
    /// Only prepares state and turns the boss timer label on; no phase is started here.
    /// </summary>
    void Start()
    {
        base.Start();
        dem = 0;
        phase = 0;
        collider = GetComponent<CircleCollider2D>();
        // If no object carries the tag player, FindGameObjectWithTag returns null and reading
        // transform throws.
        player = GameObject.FindGameObjectWithTag("player").transform;
        startArrow = new Vector3(0f, 12f, 0f);
        Singleton<PanelBossHealbar>.Instance.lTimerBossEvent.gameObject.SetActive(true);
    }
    /// <summary>
    /// Shows the label again if it is hidden, then fills the %{time} placeholder of the localized
    /// boss_time text with time's default string form.
    /// </summary>
    public void SetTimerBoss(float time)
    {
        if (!Singleton<PanelBossHealbar>.Instance.lTimerBossEvent.gameObject.activeInHierarchy)
        {
            Singleton<PanelBossHealbar>.Instance.lTimerBossEvent.gameObject.SetActive(true);
        }
        Singleton<PanelBossHealbar>.Instance.lTimerBossEvent.text =
            I2.Loc.ScriptLocalization.boss_time.Replace("%{time}", time.ToString());
    }

    /// <summary>
    /// Ticks once per second: time 3 shows 3, then 2, 1 and 0 a second apart, and after the third
    /// tick the loop ends and ChangePhase runs. ChangePhase calls StartBossAction, whose
    /// StopAllCoroutines ends this countdown as well before a fresh one starts for the next phase.
    /// </summary>
    public IEnumerator StartCountdownTime(float time)
    {
        if (!Singleton<PanelBossHealbar>.Instance.lTimerBossEvent.gameObject.activeInHierarchy)
        {
            Singleton<PanelBossHealbar>.Instance.lTimerBossEvent.gameObject.SetActive(true);
        }
        Singleton<PanelBossHealbar>.Instance.lTimerBossEvent.text =
            I2.Loc.ScriptLocalization.boss_time.Replace("%{time}", time.ToString());
        while (time > 0f)
        {
            yield return new WaitForSeconds(1f);
            time--;
            currentTime = time;
            SetTimerBoss(time);
        }
        // Skipped when the boss is inactive, so a disabled object gets no phase switch.
        if (gameObject.activeInHierarchy)
        {
            ChangePhase();
        }
    }
    
    /// <summary>
    /// Linear scan where a later match overwrites an earlier one, so for names A, B, A a lookup of
    /// A returns index 2. With no match it falls back to entry 0, and an empty array throws
    /// IndexOutOfRangeException.
    /// </summary>
    public ActionInOverride GetActionInOverride(string actionName)
    {
        var indexActionInOverride = 0;
        for (int i = 0; i < phaseData[phase].listActionOverride.actionInOverride.Length; i++)
        {
            if (phaseData[phase].listActionOverride.actionInOverride[i].actionOverrideName.Equals(actionName))
            {
                indexActionInOverride = i;
            }
        }
        return phaseData[phase].listActionOverride.actionInOverride[indexActionInOverride];
    }

    /// <summary>
    /// Same scan over listActionInPhase: the last match wins, no match returns entry 0, and an
    /// empty list throws.
    /// </summary>
    public ActionInPhase GetActionInPhase(string actionName)
    {
        var indexActionInPhase = 0;
        for (int i = 0; i < phaseData[phase].listActionInPhase.Length; i++)
        {
            if (phaseData[phase].listActionInPhase[i].actionName.Equals(actionName))
            {
                indexActionInPhase = i;
            }
        }
        return phaseData[phase].listActionInPhase[indexActionInPhase];
    }

    /// <summary>
    /// With three phases, phase 2 becomes 3, is clamped back to 2 and returns early, so the final
    /// phase gets no new countdown or action restart. Otherwise the next phase starts at once.
    /// </summary>
    public void ChangePhase()
    {
        phase++;
        if (phase > phaseData.Length - 1)
        {
            phase = phaseData.Length - 1;
            return;
        }
        currentTime = 0;
        StartBossAction();
        
    }

    /// <summary>
    /// Waits timeLoop and then calls LoopAction, which invokes the action and starts a new copy of
    /// this coroutine, so the loop is a chain of one coroutine per repetition. If the object is
    /// inactive when this runs, every coroutine on the component is stopped instead.
    /// </summary>
    public IEnumerator StartLoopAction(string actionName, float timeLoop,int phase)
    {
        if (gameObject.activeInHierarchy)
        {
            yield return new WaitForSeconds(timeLoop);
            LoopAction(actionName, timeLoop,phase);
        }
        else
        {
            StopAllCoroutines();
        }
    }

    /// <summary>
    /// Invokes first and then schedules: with timeLoop 2 the action runs 0, 2 and 4 seconds after
    /// the call, continuing until StopAllCoroutines or deactivation breaks the chain.
    /// </summary>
    public void LoopAction(string actionName, float timeLoop,int phase)
    {
        var actionInPhase = GetActionInPhase(actionName);
        actionInPhase.action.Invoke();
        StartCoroutine(StartLoopAction(actionName, timeLoop,phase));
    }
    /// <summary>
    /// An entry with no bulletData does nothing; otherwise its bullets fire in order through
    /// ShootBullet.
    /// </summary>
    public void ShootGunInAction(string actionName, int phase)
    {
        var actionInPhase = GetActionInPhase(actionName);
        if (actionInPhase.bulletData == null)
        {
            return;
        }
        var lBulletE = actionInPhase.bulletData;
        StartCoroutine(ShootBullet(lBulletE));
    }
    /// <summary>
    /// Works like ShootBullet but also writes each bullet's name to the error log before firing it.
    /// </summary>
    public IEnumerator ShootGunInOverrideAction(BulletData[] bulletData)
    {
        if (bulletData != null)
        {
            foreach (var item in bulletData)
            {
                Debug.LogError(item.bulletInfo.name);
                item.bulletInfo.StartShotRoutine();
                yield return new WaitForSeconds(item.timeNextShoot);
            }
        }
    }
    /// <summary>
    /// Starts each entry's shot routine, then waits that entry's timeNextShoot before the next one.
    /// With delays 0.5 and 1, the second entry starts 0.5 s after the first and the routine ends 1
    /// s later.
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
    /// Effects are stopped and hidden first so a phase switch during a skill does not leave them
    /// running.
    /// </summary>
    public void StartBossAction()
    {
        foreach (var ps in effectSkill2)
        {
            ps.Stop();
            ps.gameObject.SetActive(false);
        }

        foreach (var ps in effGun2Phase2)
        {
            ps.Stop();
            ps.gameObject.SetActive(false);
        }
        // Cancels the previous phase's countdown, loop chains and skill coroutines before the new
        // ones start.
        StopAllCoroutines();
        StartCoroutine(StartCountdownTime(phaseData[phase].timeInPhase));
        // A non-empty override list replaces the normal list for the whole phase.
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
    /// Waits 1.5 s, then walks the phase's actions in order. Non-looping ones run once, looping
    /// ones start their LoopAction chain, and each step waits its timeNextAction before the next.
    /// </summary>
    public IEnumerator StartNormalAction()
    {
        dem = 0;
        StopCoroutine(StartOverrideAction());
        yield return new WaitForSeconds(1.5f);
        for (var i = 0; i < phaseData[phase].listActionInPhase.Length; i++)
        {
            if (phaseData[phase].listActionInPhase[i].isLoop == false)
            {
                phaseData[phase].listActionInPhase[i].action.Invoke();
            }
            else
            {
                StopCoroutine(StartLoopAction(phaseData[phase].listActionInPhase[i].actionName,
                    phaseData[phase].listActionInPhase[i].timeLoop,phase));
                LoopAction(phaseData[phase].listActionInPhase[i].actionName,
                    phaseData[phase].listActionInPhase[i].timeLoop,phase);
            }
            yield return new WaitForSeconds(phaseData[phase].listActionInPhase[i].timeNextAction);
        }
    }
    /// <summary>
    /// Runs the override actions in order with no initial delay, waiting each entry's
    /// timeNextAction; none of them loops.
    /// </summary>
    public IEnumerator StartOverrideAction()
    {
        dem = 0;
        for (var i = 0; i < phaseData[phase].listActionOverride.actionInOverride.Length; i++)
        {
            phaseData[phase].listActionOverride.actionInOverride[i].action.Invoke();
            yield return new WaitForSeconds(phaseData[phase].listActionOverride.actionInOverride[i].timeNextAction);
        }
        
    }
    /// <summary>
    /// The fixed name must match an actionName in the current phase's list, or GetActionInPhase
    /// falls back to entry 0; ShootSkill3 and ShootSkill4 follow the same pattern.
    /// </summary>
    public void ShootSkill1()
    {
        ShootGunInAction("ShootSkill1", phase);
    }
    /// <summary>
    /// Turns on the effects 0.2 s apart, then starts the UbhShotCtrl on every child of each bullet
    /// entry, also 0.2 s apart. Three effects and two entries with four children each take 0.6 s
    /// plus 1.6 s. The effects are then stopped and hidden, even when bulletData is null.
    /// </summary>
    public IEnumerator StartShootSkill2Phase1(string actionName)
    {
        var actionInPhase = GetActionInPhase(actionName);
        if (actionInPhase.bulletData != null)
        {
            foreach (var ps in effectSkill2)
            {
                ps.gameObject.SetActive(true);
                ps.Play();
                yield return new WaitForSeconds(.2f);
            }

            var bulletdata = actionInPhase.bulletData;
            foreach (var item in bulletdata)
            {
                var bullet = new UbhShotCtrl[item.bulletInfo.gameObject.transform.childCount];
                for (int i = 0; i < bullet.Length; i++)
                {
                    // A child without a UbhShotCtrl leaves a null slot, and the StartShotRoutine
                    // call then throws.
                    bullet[i] = item.bulletInfo.gameObject.transform.GetChild(i).GetComponent<UbhShotCtrl>();
                    bullet[i].StartShotRoutine();
                    yield return new WaitForSeconds(0.2f);
                }
            }
        }

        foreach (var ps in effectSkill2)
        {
            ps.Stop();
            ps.gameObject.SetActive(false);
        }
    }

    public void ShootSkill2Phase1()
    {
        StartCoroutine(StartShootSkill2Phase1("ShootSkill2Phase1"));
    }
    /// <summary>
    /// Ramps the effects on 0.1 s apart, then starts every child shot of every entry in the same
    /// frame and stops the effects right after. With no bulletData nothing happens at all.
    /// </summary>
    public IEnumerator StartShootSkill2Phase2(string actionName)
    {
        var actionInPhase = GetActionInPhase(actionName);
        if (actionInPhase.bulletData != null)
        {
            foreach (var ps in effGun2Phase2)
            {
                ps.gameObject.SetActive(true);
                ps.Play();
                yield return new WaitForSeconds(0.1f);
            }

            var bulletdata = actionInPhase.bulletData;
            foreach (var item in bulletdata)
            {
                var bullet = new UbhShotCtrl[item.bulletInfo.gameObject.transform.childCount];
                for (int i = 0; i < bullet.Length; i++)
                {
                    bullet[i] = item.bulletInfo.gameObject.transform.GetChild(i).GetComponent<UbhShotCtrl>();
                    bullet[i].StartShotRoutine();
                }
            }

            foreach (var ps in effGun2Phase2)
            {
                ps.Stop();
                ps.gameObject.SetActive(false);
            }
        }
    }
    public void ShootSkill2Phase2()
    {
        StartCoroutine(StartShootSkill2Phase2("ShootSkill2Phase2"));
    }
    public void ShootSkill3()
    {
        ShootGunInAction("ShootSkill3", phase);
    }

    public void ShootSkill4()
    {
        ShootGunInAction("ShootSkill4",phase);
    }

    #endregion
}
