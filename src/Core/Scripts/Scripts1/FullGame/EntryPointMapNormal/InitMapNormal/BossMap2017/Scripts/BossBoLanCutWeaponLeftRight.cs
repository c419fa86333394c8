/*
 * Drives one side weapon of the boss with a main attack and a plasma attack. Step 1 of the main
 * attack only sets the first trigger; step 2 sets the second and fires bulletData in sequence, and
 * step 3 sets the third. The plasma attack sets the first trigger, then 0.5 s later the second,
 * and fires bulletDataPlasma.
 */
using System.Collections;
using System.Collections.Generic;
using ZenveZa;
using UnityEngine;

public class BossBoLanCutWeaponLeftRight : MonoBehaviour
{
	private Animator anim;
	/// <summary>
	/// Both arrays are assigned by the boss action before an attack; the left and right weapons
	/// receive the same array instances.
	/// </summary>
	public BulletData[] bulletData, bulletDataPlasma;

	private void Awake()
	{
		anim = GetComponent<Animator>();
	}

	IEnumerator StartShootBullet()
	{
		if (bulletData != null)
		{
			foreach (BulletData bd in bulletData)
			{
				bd.bulletInfo.StartShotRoutine();
				// Each entry's timeNextShoot is the gap before the next shooter starts.
				yield return new WaitForSeconds(bd.timeNextShoot);
			}
		}
	}

	IEnumerator StartShootPlasma()
	{
		if (bulletDataPlasma != null)
		{
			foreach (BulletData bd in bulletDataPlasma)
			{
				bd.bulletInfo.StartShotRoutine();
				yield return new WaitForSeconds(bd.timeNextShoot);
			}
		}
	}

	public void ShootMainWeaponStep1()
	{
		anim.SetTrigger("isAttack1");
	}

	public void ShootMainWeaponStep2()
	{
		anim.SetTrigger("isAttack2");

		if (gameObject.activeInHierarchy)
		{
			if (gameObject.activeInHierarchy)
				StartCoroutine(StartShootBullet());
		}
	}

	public void ShootMainWeaponStep3()
	{
		anim.SetTrigger("isAttack3");
	}

	public void ShootPlasmaStep1()
	{
		anim.SetTrigger("isAttack1");
		this.Delay(0.5f, () => ShootPlasmaStep2());
	}

	public void ShootPlasmaStep2()
	{
		anim.SetTrigger("isAttack2");

		if (gameObject.activeInHierarchy)
			StartCoroutine(StartShootPlasma());
	}

	public void ChangeAnim_Atk_To_Idle()
	{
		anim.SetTrigger("isIdle");
	}

	public void FinishTweenShootMainWeapon()
	{
		StopShootMainWeapon();
	}

	/// <summary>
	/// Only bulletData shooters are stopped here; plasma shooters keep running.
	/// </summary>
	void StopShootMainWeapon()
	{
		if (gameObject.activeInHierarchy)
		{
			foreach (BulletData bd in bulletData)
			{
				bd.bulletInfo.StopShotRoutine();
			}
		}
	}
}
