/*
 * Runs a boss as a series of timed phases read from phaseData. StartBossAction stops every running
 * coroutine and starts a countdown of the current phase's timeInPhase. It then runs either that
 * phase's override actions or, if it has none, its normal action list. When the countdown ends,
 * ChangePhase moves phase forward and calls StartBossAction again. Actions are found by name, and
 * the Shoot methods they call copy that action's bullet data to the weapon components before
 * starting their attack steps, so the field phase is the shared state every lookup indexes with.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZenveZa;
using Sirenix.OdinInspector;
using PathologicalGames;
using Stamina;
using DarkTonic.MasterAudio;

public class BossBoLanCutClanWarAction : BossAction
{
	/// <summary>
	/// One entry per phase; once the last entry is reached it stays current, because ChangePhase
	/// only moves forward while a later entry exists.
	/// </summary>
	public PhaseDataChangeTime[] phaseData; 

	public BossBoLanCutClanWarMainWeapon				bossMainWeanponCenter;
	public BossBoLanCutWeaponLeftRight					bossMainWeanponLeft, bossMainWeanponRight;
	public BossBoLanCutClanWarMainWeaponHead			bossMainWeanponHead;
	public BossBoLanCutSpitFire							bossSpitFire;

	[HideInInspector]
	public int phase;
	[HideInInspector]
	public int dem;

	[DisplayAsString]
	public float currentTime;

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
	/// Counts down in whole seconds. With time 5 it waits one second five times, setting
	/// currentTime to 4, 3, 2, 1, 0, and then changes phase. A fractional time such as 2.5 runs
	/// three ticks: 1.5, 0.5, then -0.5.
	/// </summary>
	public IEnumerator StartCountdownTime(float time)
	{
		while (time > 0)
		{
			yield return new WaitForSeconds(1);
			time--;
			currentTime = time;
		}

		// Skips the phase change if the object was deactivated while waiting.
		if (gameObject.activeInHierarchy)
			ChangePhase();
	}

	/// <summary>
	/// On the last phase this does nothing, so the final phase keeps running whatever loops and
	/// sequences it already started.
	/// </summary>
	public void ChangePhase()
	{
		if (phase < phaseData.Length - 1)
		{
			phase++;
			if (phase > phaseData.Length - 1)
				phase = phaseData.Length - 1;

			StartBossAction();
		}
	}

	/// <summary>
	/// Waits timeLoop seconds and then calls LoopAction, which starts this coroutine again. The two
	/// form a repeating cycle that ends when StopAllCoroutines runs, as on a phase change or here
	/// when the object is inactive. The phase argument is passed along, but lookups use the field.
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
	/// Linear search of the current phase's override list. With duplicate names the last match
	/// wins; with no match entry 0 is returned, and an empty list throws IndexOutOfRangeException.
	/// </summary>
	public ActionInOverride GetActionInOverride(string actionName)
	{
		int a = 0;
		for (int i = 0; i < phaseData[phase].listActionOverride.actionInOverride.Length; i++)
		{
			if (phaseData[phase].listActionOverride.actionInOverride[i].actionOverrideName.Equals(actionName))
				a = i;
		}

		return phaseData[phase].listActionOverride.actionInOverride[a];
	}

	/// <summary>
	/// Same search over the current phase's normal list. With duplicate names the last match wins;
	/// with no match entry 0 is returned.
	/// </summary>
	public ActionInPhase GetActionInPhase(string actionName)
	{
		int a = 0;
		for (int i = 0; i < phaseData[phase].listActionInPhase.Length; i++)
		{
			if (phaseData[phase].listActionInPhase[i].actionName.Equals(actionName))
				a = i;
		}

		return phaseData[phase].listActionInPhase[a];
	}

	/// <summary>
	/// Invokes the named action at once, then schedules its next run through StartLoopAction.
	/// </summary>
	public void LoopAction(string actionName, float timeLoop, int phase)
	{
		ActionInPhase a = GetActionInPhase(actionName);
		a.action.Invoke();

		StartCoroutine(StartLoopAction(actionName, timeLoop, phase));
	}

	/// <summary>
	/// Returns without shooting when the named action has no bullet data.
	/// </summary>
	public void ShootGunInAction(string actionName, int phase)
	{
		ActionInPhase a = GetActionInPhase(actionName);
		if (a.bulletData == null)
			return;

		BulletData[] b = a.bulletData;
		StartCoroutine(ShootBullet(b));
	}



	public IEnumerator ShootGunInOverrideAction(BulletData[] bulletData)
	{
		if (bulletData != null)
		{
			foreach (BulletData bd in bulletData)
			{
				bd.bulletInfo.StartShotRoutine();
				yield return new WaitForSeconds(bd.timeNextShoot);
			}
		}
	}

	/// <summary>
	/// Starts each shooter in order and waits that entry's timeNextShoot before the next one. For
	/// example, delays of 0.5 and 1 start the second shooter 0.5 s after the first.
	/// </summary>
	public IEnumerator ShootBullet(BulletData[] bulletData)
	{
		if (bulletData != null)
		{
			foreach (BulletData bd in bulletData)
			{
				bd.bulletInfo.StartShotRoutine();
				yield return new WaitForSeconds(bd.timeNextShoot);
			}
		}
	}

	public void StartBossAction()
	{
		// Ends the previous phase's countdown, loops and sequence before the new phase's ones
		// start.
		StopAllCoroutines();

		StartCoroutine(StartCountdownTime(phaseData[phase].timeInPhase));

		// A phase with any override actions runs only those, and its normal list is skipped.
		if (phaseData[phase].listActionOverride.actionInOverride.Length == 0)
			StartCoroutine(StartNormalAction());
		else
			StartCoroutine(StartOverrideAction());
	}

	/// <summary>
	/// Waits 1.5 s, then walks the normal list in order. One-shot actions are invoked once, looping
	/// ones start their repeat cycle, and each entry's timeNextAction is waited before moving to
	/// the next.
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

	public IEnumerator StartOverrideAction()
	{
		dem = 0;
		for (int i = 0; i < phaseData[phase].listActionOverride.actionInOverride.Length; i++)
		{
			phaseData[phase].listActionOverride.actionInOverride[i].action.Invoke();

			yield return new WaitForSeconds(phaseData[phase].listActionOverride.actionInOverride[i].timeNextAction);
		}
	}

	/// <summary>
	/// Bullet data of the named action in the current phase, taken from entry 0 if no name matches.
	/// </summary>
	public BulletData[] GetBulletDataAction(string actionName)
	{
		ActionInPhase a = GetActionInPhase(actionName);
		return a.bulletData;
	}

	/// <summary>
	/// Each shoot method below reads the bullet data of the current-phase action whose name matches
	/// the method's own string, so that action has to exist in every phase that calls it.
	/// </summary>
	public void ShootMainWeaponCenter()
	{
		bossMainWeanponCenter.bulletData = new BulletData[GetBulletDataAction("ShootMainWeaponCenter").Length];
		bossMainWeanponCenter.bulletData = GetBulletDataAction("ShootMainWeaponCenter");
		bossMainWeanponCenter.ShootMainWeaponStep1();
	}

	public void ShootMainWeaponLeftRight()
	{
		bossMainWeanponLeft.bulletData = new BulletData[GetBulletDataAction("ShootMainWeaponLeftRight").Length];
		bossMainWeanponRight.bulletData = new BulletData[GetBulletDataAction("ShootMainWeaponLeftRight").Length];
		// Both side weapons receive the same array instance.
		bossMainWeanponLeft.bulletData = GetBulletDataAction("ShootMainWeaponLeftRight");
		bossMainWeanponRight.bulletData = GetBulletDataAction("ShootMainWeaponLeftRight");
		bossMainWeanponLeft.ShootMainWeaponStep1();
		bossMainWeanponRight.ShootMainWeaponStep1();
	}

	public void ShootMainWeaponHead()
	{
		bossMainWeanponHead.bulletData = new BulletData[GetBulletDataAction("ShootMainWeaponHead").Length];
		bossMainWeanponHead.bulletData = GetBulletDataAction("ShootMainWeaponHead");
		bossMainWeanponHead.ShootMainWeaponStep1();
	}

	public void ShootPlasma()
	{
		bossMainWeanponLeft.bulletDataPlasma = new BulletData[GetBulletDataAction("ShootPlasma").Length];
		bossMainWeanponRight.bulletDataPlasma = new BulletData[GetBulletDataAction("ShootPlasma").Length];
		bossMainWeanponLeft.bulletDataPlasma = GetBulletDataAction("ShootPlasma");
		bossMainWeanponRight.bulletDataPlasma = GetBulletDataAction("ShootPlasma");
		bossMainWeanponLeft.ShootPlasmaStep1();
		bossMainWeanponRight.ShootPlasmaStep1();
	}

	public void ShootBulletSole()
	{
		bossMainWeanponHead.bulletDataSole = new BulletData[GetBulletDataAction("ShootBulletSole").Length];
		bossMainWeanponHead.bulletDataSole = GetBulletDataAction("ShootBulletSole");
		bossMainWeanponHead.ShootBulletSoleStep1();
	}

	public void ShootSpitFire()
	{
		// Uses no bullet data; the spit-fire component drives its own gun.
		bossSpitFire.SpitFireStep1();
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
