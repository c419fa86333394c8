/*
 * Drives one boss weapon through a triggered attack animation and fires its bulletData entries in
 * turn. Step 1 sets the first attack trigger and schedules step 2 after 0.2 s; step 2 sets the
 * second trigger and starts the firing coroutine. Step 3 and FinishTweenShootMainWeapon stop every
 * shooter, and step 3 also returns to idle 1 s later.
 */
using System.Collections;
using System.Collections.Generic;
using ZenveZa;
using UnityEngine;

public class BossBoLanCutClanWarMainWeapon : MonoBehaviour
{
	private Animator anim;
	/// <summary>
	/// Set by the boss action before each attack; it must be non-null by the time step 3 or the
	/// finish call iterates it.
	/// </summary>
	public BulletData[] bulletData;
	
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
				yield return new WaitForSeconds(bd.timeNextShoot);
			}
		}
	}

	public void ShootMainWeaponStep1()
	{
		anim.SetTrigger("isAttack1");
		this.Delay(0.2f, () => ShootMainWeaponStep2());

	}

	public void ShootMainWeaponStep2()
	{
		anim.SetTrigger("isAttack2");

		if (gameObject.activeInHierarchy)
			StartCoroutine(StartShootBullet());
	}

	public void ShootMainWeaponStep3()
	{
		anim.SetTrigger("isAttack3");

		if (gameObject.activeInHierarchy)
		{
			foreach (BulletData bd in bulletData)
			{
				bd.bulletInfo.StopShotRoutine();
			}
		}
		// The idle trigger is scheduled even when the object is inactive and the shooters were
		// left running.
		this.Delay(1f, () => ChangeAnim_Atk_To_Idle());
	}

	public void ChangeAnim_Atk_To_Idle()
	{
		anim.SetTrigger("isIdle");
	}

	public void FinishTweenShootMainWeapon()
	{
		StopShootMainWeapon();
	}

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
