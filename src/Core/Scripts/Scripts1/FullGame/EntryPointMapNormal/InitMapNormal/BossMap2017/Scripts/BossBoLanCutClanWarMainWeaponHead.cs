/*
 * Runs the head weapon's two attacks, each shown by a particle effect: the main attack fires
 * bulletData and the sole attack fires bulletDataSole. Each attack shows and plays the effect,
 * waits 2 s, and then starts its firing coroutine. After another 2 s it stops every bulletData
 * shooter and hides the effect. OnDisable hides the effect as well.
 */
using System.Collections;
using System.Collections.Generic;
using ZenveZa;
using UnityEngine;

public class BossBoLanCutClanWarMainWeaponHead : MonoBehaviour
{
    public ParticleSystem	effectStep1Gun;
	public BulletData[] bulletData;
	public BulletData[] bulletDataSole;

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

	/// <summary>
	/// Same sequencing as StartShootBullet, over bulletDataSole.
	/// </summary>
	IEnumerator StartShootSole()
	{
		if (bulletDataSole != null)
		{
			foreach (BulletData bd in bulletDataSole)
			{
				bd.bulletInfo.StartShotRoutine();
				yield return new WaitForSeconds(bd.timeNextShoot);
			}
		}
	}

    void OnDisable()
    {
           effectStep1Gun.gameObject.SetActive(false);
    }

    public void ShootMainWeaponStep1()
	{
        effectStep1Gun.gameObject.SetActive(true);
        effectStep1Gun.Play(true);
		ShootMainWeaponStep2();
    }

	public void ShootMainWeaponStep2()
	{
        // Firing begins 2 s after the effect starts, and the stop in step 3 comes 2 s after that,
        // 4 s in total.
        this.Delay(2, () =>
        {
            StartCoroutine(StartShootBullet());
            ShootMainWeaponStep3();
        });
	}

	public void ShootMainWeaponStep3()
	{
        this.Delay(2, () =>
        {
            // Shooters are stopped only while the object is active; the effect is stopped and
            // hidden either way.
            if (gameObject.activeInHierarchy)
            {
                foreach (BulletData bd in bulletData)
                {
                    bd.bulletInfo.StopShotRoutine();
                }
            }
            effectStep1Gun.Stop();

            effectStep1Gun.gameObject.SetActive(false);
        });
	}

    public void ShootBulletSoleStep1()
	{
        effectStep1Gun.gameObject.SetActive(true);
        effectStep1Gun.Play(true);
        ShootSoleStep2();

    }

	public void ShootSoleStep2()
	{
        this.Delay(2, () =>
        {
            StartCoroutine(StartShootSole());
            ShootMainWeaponStep3();
        });
	}

	public void ChangeAnim_Atk_To_Idle()
	{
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
