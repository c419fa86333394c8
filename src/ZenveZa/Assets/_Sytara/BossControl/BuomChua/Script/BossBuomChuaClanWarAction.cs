/*
 * Runs the boss's phases. Each phase in phaseData has a time limit, a list of normal actions and
 * an optional list of override actions. StartBossAction starts a countdown, and when it ends
 * ChangePhase moves to the next phase and calls StartBossAction again. Each action runs its
 * UnityEvent, which calls the wrappers lower down. These pass bullet data to the weapon components
 * and start their stage methods. StopAllCoroutines, called on a phase change, on disable and on
 * death, ends the countdown, the action sequences and any looping actions together.
 */
using System.Collections;
using ZenveZa;
using ZenveZa.Demo;
using Sirenix.OdinInspector;
using UnityEngine;

public class BossBuomChuaClanWarAction : BossAction
{
    public PhaseDataChangeTime[] phaseData;
    public BossBuomChuaMainWeaponCenter bossMainWeanponCenter;
    public BossBuomChuaMainWeaponMiniGun bossMainWeanponMiniGunLeft;
    public BossBuomChuaMainWeaponMiniGun bossMainWeanponMiniGunRight;
    public BossBuomChuaLaserGun bossLaserGunLeft;
    public BossBuomChuaLaserGun bossLaserGunRight;
    public BossBuomChuaSpawnBuffterFly bossSpawnBuffterfly;
    public BossBuomChuaPlasmaGunLeftRight bossPlasmaGun;

    [ShowInInspector] public TweenAlpha tweenAlphaBlinkDau;
    public TweenAlpha tweenAlphaBlinkDuoi;
    public Vector3[] listPoinBlink;

    /// <summary>
    /// Index into phaseData. ChangePhase only ever raises it and keeps it below phaseData.Length.
    /// </summary>
    [HideInInspector] public int phase;
    [HideInInspector] public int dem;

    /// <summary>
    /// Seconds left in the current phase, shown read-only in the Inspector.
    /// </summary>
    [DisplayAsString] public float currentTime;

    private void Start()
    {
        base.Start();
    }

    private void OnDisable()
    {
        StopAllCoroutines();
    }

    public void SetTimerBoss(float time)
    {
    }

    /// <summary>
    /// Counts down one second per tick. With time 10 it waits ten times, currentTime goes from 9 to
    /// 0, and then the phase changes. A non-positive time changes the phase immediately.
    /// </summary>
    public IEnumerator StartCountdownTime(float time)
    {
        while (time > 0)
        {
            yield return new WaitForSeconds(1);
            time -= 1;
            currentTime = time;
        }

        if (gameObject.activeInHierarchy)
        {
            ChangePhase();
        }
    }


    /// <summary>
    /// The last phase never advances. With three phases and phase already 2, nothing happens and
    /// that phase's actions are not restarted.
    /// </summary>
    public void ChangePhase()
    {
        if (phase < phaseData.Length - 1)
        {
            phase += 1;
            if (phase > phaseData.Length - 1)
            {
                phase = phaseData.Length - 1;
            }

            StartBossAction();
        }
    }

    /// <summary>
    /// Waits timeLoop seconds and then calls LoopAction, which starts this coroutine again. This
    /// forms a repeating chain that runs until coroutines are stopped or the object goes inactive.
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
    /// A linear search of the current phase in which the last matching name wins. If no name
    /// matches, index 0 is returned, so an unknown name gives the first override entry.
    /// </summary>
    public ActionInOverride GetActionInOverride(string actionName)
    {
        int n = 0;
        for (int i = 0; i < phaseData[phase].listActionOverride.actionInOverride.Length; i++)
        {
            if (phaseData[phase].listActionOverride.actionInOverride[i].actionOverrideName.Equals(actionName))
            {
                n = i;
            }
        }

        return phaseData[phase].listActionOverride.actionInOverride[n];
    }

    /// <summary>
    /// Works like GetActionInOverride on listActionInPhase, and also falls back to the first entry.
    /// The lookup always uses the phase field.
    /// </summary>
    public ActionInPhase GetActionInPhase(string actionName)
    {
        int n = 0;
        for (int i = 0; i < phaseData[phase].listActionInPhase.Length; i++)
        {
            if (phaseData[phase].listActionInPhase[i].actionName.Equals(actionName))
            {
                n = i;
            }
        }

        return phaseData[phase].listActionInPhase[n];
    }

    /// <summary>
    /// Invokes the action now and schedules the next repeat, so with timeLoop 5 the action fires at
    /// 0, 5, 10 s and so on within the phase.
    /// </summary>
    public void LoopAction(string actionName, float timeLoop, int phase)
    {
        var AUseThis = GetActionInPhase(actionName);
        AUseThis.action.Invoke();
        StartCoroutine(StartLoopAction(actionName, timeLoop, phase));
    }

    public void ShootGunInAction(string actionName, int phase)
    {
        var ActionInPhase = GetActionInPhase(actionName);
        if (ActionInPhase.bulletData == null)
        {
            return;
        }

        var BulletDataIn = ActionInPhase.bulletData;
        // Does nothing when the action has no bullet data. Otherwise it fires the entries one
        // after another.
        StartCoroutine(ShootBullet(BulletDataIn));
    }

    public IEnumerator ShootGunInOverrideAction(BulletData[] bulletData)
    {
        if (bulletData != null)
        {
            foreach (var shooting in bulletData)
            {
                Debug.LogError(shooting.bulletInfo.name);
                shooting.bulletInfo.StartShotRoutine();
                yield return new WaitForSeconds(shooting.timeNextShoot);
            }
        }
    }

    public IEnumerator ShootBullet(BulletData[] bulletData)
    {
        if (bulletData != null)
        {
            foreach (var shooting in bulletData)
            {
                shooting.bulletInfo.StartShotRoutine();
                yield return new WaitForSeconds(shooting.timeNextShoot);
            }
        }
    }

    /// <summary>
    /// Clearing all coroutines first means the previous phase's countdown and loops cannot carry
    /// over. A phase with any override actions runs only those, in place of its normal list.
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

    public IEnumerator StartNormalAction()
    {
        dem = 0;
        StopCoroutine(StartOverrideAction());
        // A fixed 1.5 s pause comes before the first normal action of every phase.
        yield return new WaitForSeconds(1.5f);
        for (int i = 0; i < phaseData[phase].listActionInPhase.Length; i++)
        {
            if (!phaseData[phase].listActionInPhase[i].isLoop)
            {
                //normal action
                phaseData[phase].listActionInPhase[i].action.Invoke();
            }
            else
            {
                StopCoroutine(StartLoopAction(phaseData[phase].listActionInPhase[i].actionName,
                    phaseData[phase].listActionInPhase[i].timeLoop, phase));
                LoopAction(phaseData[phase].listActionInPhase[i].actionName,
                    phaseData[phase].listActionInPhase[i].timeLoop, phase);
            }

            // Each action's timeNextAction is the delay before the next entry starts. Looping
            // entries keep repeating in their own coroutines after the list moves on.
            yield return new WaitForSeconds(phaseData[phase].listActionInPhase[i].timeNextAction);
        }
    }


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
        var data = GetActionInPhase(actionName);
        return data.bulletData;
    }

    public void ShootMainWeapon()
    {
        // Both weapon components read bulletData when their stage two fires, so it is set here
        // before stage one.
        bossMainWeanponCenter.bulletData = new BulletData[GetBulletDataAction("ShootMainWeapon").Length];
        bossMainWeanponCenter.bulletData = GetBulletDataAction("ShootMainWeapon");
        bossMainWeanponCenter.ShootMainWeaponStep1();
    }

    public void ShootMainMiniGun()
    {
        bossMainWeanponMiniGunLeft.bulletData = new BulletData[GetBulletDataAction("ShootMainMiniGun").Length];
        bossMainWeanponMiniGunLeft.bulletData = GetBulletDataAction("ShootMainMiniGun");
        bossMainWeanponMiniGunRight.bulletData = new BulletData[GetBulletDataAction("ShootMainMiniGun").Length];
        // Both mini guns get the same array instance, not copies.
        bossMainWeanponMiniGunRight.bulletData = GetBulletDataAction("ShootMainMiniGun");

        bossMainWeanponMiniGunLeft.ShootMainWeaponStep1();
        bossMainWeanponMiniGunRight.ShootMainWeaponStep1();
    }

    public void ShootGunPlasma()
    {
        // If the left laser is still following the player, the plasma attack waits 4 s so the two
        // attacks do not start together.
        if (bossLaserGunLeft.isFollowPlayer)
        {
            this.Delay(4, (() => { bossPlasmaGun.ShootPlasmaStep1(); }));
        }
        else
        {
            bossPlasmaGun.ShootPlasmaStep1();
        }
    }

    public void ShootLaser()
    {
        // Likewise, lasers wait 3 s while the plasma gun is rotating. During that time the lasers
        // could not aim anyway.
        if (bossPlasmaGun.isRotationGunPlasma)
        {
            this.Delay(3, (() =>
            {
                bossLaserGunLeft.ShootLaserStep1();
                bossLaserGunRight.ShootLaserStep1();
            }));
        }
        else
        {
            bossLaserGunLeft.ShootLaserStep1();
            bossLaserGunRight.ShootLaserStep1();
        }
    }

    public void ShootBulletAfterBlink()
    {
        bossMainWeanponCenter.ShootBulletAfterBlink();
    }

    public void SpawBuffterfly()
    {
        this.bossSpawnBuffterfly.SpawnButtterflyStep1();
    }

    /// <summary>
    /// Stops the spline movement and sets moveToPath before the boss jumps. It picks a random entry
    /// of listPoinBlink and subtracts the parent's local position to get a local offset. The list
    /// must not be empty.
    /// </summary>
    public Vector3 GetPoinBlink()
    {
        M_SplineMove.Stop();
        M_SplineMove.moveToPath = true;
        var d = listPoinBlink[Random.Range(0, listPoinBlink.Length)];
        var ret = d - transform.parent.localPosition;
        return ret;
    }

    public override void Restart()
    {
        base.Restart();
    }

    public override void Die(EnemyKilledBy type = EnemyKilledBy.Player)
    {
        base.Die(type);
        // Ends the countdown, the action sequences and the loops after the base death logic.
        StopAllCoroutines();
    }
}
