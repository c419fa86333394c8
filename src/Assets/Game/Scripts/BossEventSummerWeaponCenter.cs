/*
 * Drives the summer boss's centre weapon through two timed attack chains. The mixed attack shows a
 * charge effect for 1.5 s, hides it, then starts the mixed guns 0.2 s later. The spawn attack
 * steps the left and right animators through three attack triggers, returns them to idle 0.1 s
 * later and starts the spawner guns 1 s after the third trigger. FinishTweenShootMainWeapon stops
 * both gun groups together.
 */
using ZenveZa;
using UnityEngine;

public class BossEventSummerWeaponCenter : MonoBehaviour
{
	public Animator animSpawnLeft;

	public Animator animSpawnRight;

	public UbhShotCtrl[] gunCtrlMixed;

	public UbhShotCtrl[] gunCtrlSpawnEnemy;

	public ParticleSystem effectGunMixed;

	private void Awake()
	{
	}

	public void ShootWeaponMixedStep1()
	{
		effectGunMixed.gameObject.SetActive(value: true);
		effectGunMixed.Play();
		ShootWeaponMixedStep2();
	}

	public void ShootWeaponMixedStep2()
	{
		this.Delay(1.5f, delegate
		{
			effectGunMixed.Stop();
			effectGunMixed.gameObject.SetActive(value: false);
			ShootWeaponMixedStep3();
		});
	}

	public void ShootWeaponMixedStep3()
	{
		// The mixed guns start only if the weapon is active at the moment step 3 runs.
		if (base.gameObject.activeInHierarchy)
		{
			this.Delay(0.2f, delegate
			{
				UbhShotCtrl[] array = gunCtrlMixed;
				foreach (UbhShotCtrl ubhShotCtrl in array)
				{
					ubhShotCtrl.StartShotRoutine();
				}
			});
		}
	}

	public void ShootWeaponSpawnEnemyStep1()
	{
		animSpawnLeft.SetTrigger("isAttack1");
		animSpawnRight.SetTrigger("isAttack1");
		this.Delay(0.1f, delegate
		{
			ShootWeaponSpawnEnemyStep2();
		});
	}

	public void ShootWeaponSpawnEnemyStep2()
	{
		animSpawnLeft.SetTrigger("isAttack2");
		animSpawnRight.SetTrigger("isAttack2");
		// Step 2 chains straight into step 3, so isAttack2 and isAttack3 are set in the same call.
		ShootWeaponSpawnEnemyStep3();
	}

	public void ShootWeaponSpawnEnemyStep3()
	{
		animSpawnLeft.SetTrigger("isAttack3");
		animSpawnRight.SetTrigger("isAttack3");
		this.Delay(1f, delegate
		{
			// The spawner guns check activity when the 1 s delay ends, not when it is scheduled.
			if (base.gameObject.activeInHierarchy)
			{
				UbhShotCtrl[] array = gunCtrlSpawnEnemy;
				foreach (UbhShotCtrl ubhShotCtrl in array)
				{
					ubhShotCtrl.StartShotRoutine();
				}
			}
		});
		this.Delay(0.1f, delegate
		{
			ChangeAnim_Atk_To_Idle();
		});
	}

	public void ChangeAnim_Atk_To_Idle()
	{
		animSpawnLeft.SetTrigger("isIdle");
		animSpawnRight.SetTrigger("isIdle");
	}

	public void FinishTweenShootMainWeapon()
	{
		StopShootMainWeapon();
	}

	private void StopShootMainWeapon()
	{
		UbhShotCtrl[] array = gunCtrlMixed;
		foreach (UbhShotCtrl ubhShotCtrl in array)
		{
			ubhShotCtrl.StopShotRoutine();
		}
		array = gunCtrlSpawnEnemy;
		foreach (UbhShotCtrl ubhShotCtrl2 in array)
		{
			ubhShotCtrl2.StopShotRoutine();
		}
	}
}
