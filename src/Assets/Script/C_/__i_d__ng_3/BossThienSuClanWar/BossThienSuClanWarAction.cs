/*
 * Drives a boss through a list of timed phases. StartBossAction stops every coroutine on this
 * component and starts the phase at index phase. StartPhase runs that phase's steps and, after
 * timeInPhase seconds, advances the index and restarts. The last phase never advances, so its
 * coroutines keep running. StartAction invokes the steps in array order, spaced by timeNextAction,
 * and starts a repeating coroutine for each looped step. The Shoot methods are the UnityEvent
 * targets that call the gun components.
 */
using System;
using System.Collections;
using UnityEngine;

public class BossThienSuClanWarAction : BossAction
{
    public PhaseDataChangeTime[] phaseData;
    public BossThienSuAmingGun bossAmingGun;
    public BossThienSuArrowGun bossArrowGun;
    public BossThienSuBoomerangGun bossBoomerangGun;
    public BossThienSuBoomerangRandom bossBoomerangRandom;

    [HideInInspector] public int phase;

    public void StartBossAction()
    {
        // This also ends the LoopAction coroutines from the previous phase, which would otherwise
        // repeat forever.
        StopAllCoroutines();
        // phase must be a valid index into phaseData; it starts at 0.
        StartCoroutine(StartPhase(phaseData[phase]));
    }

    IEnumerator StartPhase(PhaseDataChangeTime phaseNow)
    {
        StartCoroutine(StartAction(phaseNow.listActionInPhase));
        yield return new WaitForSeconds(phaseNow.timeInPhase);
        if (phase < phaseData.Length - 1)
        {
            phase++;
            StartBossAction();
        }
    }

    IEnumerator StartAction(ActionInPhase[] listAction)
    {
        foreach (ActionInPhase actionInPhase in listAction)
        {
            actionInPhase.action.Invoke();
            if (actionInPhase.isLoop)
            {
                StartCoroutine(LoopAction(actionInPhase));
            }
            yield return new WaitForSeconds(actionInPhase.timeNextAction);
        }
    }

    IEnumerator LoopAction(ActionInPhase actionInPhase)
    {
        while (true)
        {
            // The step already fired once in StartAction, so the first repeat comes timeLoop
            // seconds later.
            yield return new WaitForSeconds(actionInPhase.timeLoop);
            actionInPhase.action.Invoke();
        }
    }

    public void ShootAmingWeapon()
    {
        // Takes the bullet settings from the current phase's step named ShootAmingWeapon. If that
        // phase has no such step, Array.Find returns null and reading bulletData throws.
        bossAmingGun.bulletDataAming = Array.Find(phaseData[phase].listActionInPhase, a => a.actionName == "ShootAmingWeapon").bulletData;
        bossAmingGun.ShootAmingWeaponStep1();
    }

    public void ShootArrow()
    {
        bossArrowGun.ShootArrowStep1();
    }

    public void ShootBoomerang()
    {
        bossBoomerangGun.ShootMainWeaponStep1();
    }

    public void ShootBoomerangRandom()
    {
        bossBoomerangRandom.ShootBoomerangRandomStep1();
    }
}
