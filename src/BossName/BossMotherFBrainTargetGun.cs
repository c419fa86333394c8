/*
 * Fires the boss's aimed gun in stages. Step1 shows and plays a particle effect, and Step2 waits
 * two seconds and then starts each bulletData emitter in turn.
 * BossMotherFBrainClanWarAction.ShootTarget assigns the array before Step1. Step3 and
 * FinishTweenShootMainWeapon stop every emitter, and disabling the object hides the effect.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using ZenveZa;
using UnityEngine;

public class BossMotherFBrainTargetGun : MonoBehaviour
{
    public ParticleSystem effectStep1Gun;
    public BossMotherFBrainClanWarAction bossActionObj;
    public BulletData[] bulletData;

    /// <summary>
    /// Returns at once if the object is inactive or no data was assigned. Otherwise it starts the
    /// emitters one after another, each separated by its timeNextShoot.
    /// </summary>
    public IEnumerator ShootBullet()
    {
        if (gameObject.activeInHierarchy && bulletData != null)
        {
            for (int i = 0; i < bulletData.Length; i++)
            {
                bulletData[i].bulletInfo.StartShotRoutine();
                yield return new WaitForSeconds(bulletData[i].timeNextShoot);
            }
        }
    }

    private void OnDisable()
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
        // The two-second delay separates the start of the effect from the first emitter firing.
        this.Delay(2f, () =>
        {
            StartCoroutine(ShootBullet());
        });
    }

    public void ShootMainWeaponStep3()
    {
        for (int i = 0; i < bulletData.Length; i++)
        {
            bulletData[i].bulletInfo.StopShotRoutine();
        }
        // Step3 stops the emitters and also hides the effect; FinishTweenShootMainWeapon only
        // stops the emitters.
        effectStep1Gun.Stop();
        effectStep1Gun.gameObject.SetActive(false);
    }
    public void ChangeAnim_Atk_To_Idle()
    {
    }
    public void FinishTweenShootMainWeapon()
    {
        StopShootMainWeapon();
    }

    private void StopShootMainWeapon()
    {
        for (int i = 0; i < bulletData.Length; i++)
        {
            bulletData[i].bulletInfo.StopShotRoutine();
        }
    }
}
