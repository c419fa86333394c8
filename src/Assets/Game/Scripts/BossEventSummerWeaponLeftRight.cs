/*
 * Runs one side gun of the summer boss. Step 1 and step 2 advance the animator 0.3 s apart, and
 * step 3 is a separate call that sets the last attack trigger. If the object is active, step 3
 * starts every gun in the list 0.5 s later. FinishTweenShootMainWeapon stops them all.
 */
using ZenveZa;
using UnityEngine;

public class BossEventSummerWeaponLeftRight : MonoBehaviour
{
	private Animator anim;

	public UbhShotCtrl[] gunCtrlList;

	private void Awake()
	{
		anim = GetComponent<Animator>();
	}

	public void ShootMainWeaponStep1()
	{
		anim.SetTrigger("isAttack1");
		this.Delay(0.3f, delegate
		{
			ShootMainWeaponStep2();
		});
	}

	public void ShootMainWeaponStep2()
	{
		anim.SetTrigger("isAttack2");
	}

	public void ShootMainWeaponStep3()
	{
		anim.SetTrigger("isAttack3");
		if (base.gameObject.activeInHierarchy)
		{
			this.Delay(0.5f, delegate
			{
				UbhShotCtrl[] array = gunCtrlList;
				foreach (UbhShotCtrl ubhShotCtrl in array)
				{
					ubhShotCtrl.StartShotRoutine();
				}
			});
		}
	}

	public void ChangeAnim_Atk_To_Idle()
	{
		anim.SetTrigger("isIdle");
	}

	public void FinishTweenShootMainWeapon()
	{
		StopShootMainWeapon();
	}

	private void StopShootMainWeapon()
	{
		UbhShotCtrl[] array = gunCtrlList;
		foreach (UbhShotCtrl ubhShotCtrl in array)
		{
			ubhShotCtrl.StopShotRoutine();
		}
	}
}
