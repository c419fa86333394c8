/*
 * Runs two gun volleys, main and second, each with its own BulletData array that
 * BossMotherFBrainClanWarAction assigns just before calling the matching Step1. Both Step1 methods
 * show and play the same set of particle effects. Two seconds later they start their array's
 * emitters in sequence. Each Step3 stops its own emitters and hides the shared effects, so either
 * one hides them for both guns.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Sirenix.OdinInspector;
using ZenveZa;
using UnityEngine;

public class BossMotherFBrainVeTinhNho : MonoBehaviour
{
    public ParticleSystem[] effectStep1Gun;
    public BossMotherFBrainClanWarAction bossActionObj;
    public BulletData[] bulletDataMainGun;
    public BulletData[] bulletDataSecondGun;

    /// <summary>
    /// Returns at once when the object is inactive or no main-gun data is set. Otherwise it starts
    /// each emitter and waits its timeNextShoot before the next.
    /// </summary>
    public IEnumerator ShootBulletMainGun()
    {
        if (gameObject.activeInHierarchy && bulletDataMainGun != null)
        {
            for (int i = 0; i < bulletDataMainGun.Length; i++)
            {
                bulletDataMainGun[i].bulletInfo.StartShotRoutine();
                yield return new WaitForSeconds(bulletDataMainGun[i].timeNextShoot);
            }
        }
    }

    /// <summary>
    /// Same sequence over bulletDataSecondGun.
    /// </summary>
    public IEnumerator ShootBulletSecondGun()
    {
        if (gameObject.activeInHierarchy && bulletDataSecondGun != null)
        {
            for (int i = 0; i < bulletDataSecondGun.Length; i++)
            {
                bulletDataSecondGun[i].bulletInfo.StartShotRoutine();
                yield return new WaitForSeconds(bulletDataSecondGun[i].timeNextShoot);
            }
        }
    }

    /// <summary>
    /// Hiding every effect here means that when the object is enabled again, the effects stay
    /// hidden until the next Step1.
    /// </summary>
    private void OnDisable()
    {
        foreach(ParticleSystem par in effectStep1Gun)
        {
            par.gameObject.SetActive(false);
        }
    }

    public void ShootMainWeaponStep1()
    {
        foreach(ParticleSystem par in effectStep1Gun)
        {
            par.gameObject.SetActive(true);
            par.Play(true);
        }
        ShootMainWeaponStep2();
    }

    public void ShootMainWeaponStep2()
    {
        // Two seconds pass between the effects starting and the first main-gun emitter firing.
        this.Delay(2f, () =>
        {
            StartCoroutine(ShootBulletMainGun());
        });
    }

    public void ShootMainWeaponStep3()
    {
        for (int i = 0; i < bulletDataMainGun.Length; i++)
        {
            bulletDataMainGun[i].bulletInfo.StopShotRoutine();
        }
        foreach(ParticleSystem par in effectStep1Gun)
        {
            par.Stop();
            par.gameObject.SetActive(false);
        }
    }

    public void ShootSecondWeaponStep1()
    {
        foreach(ParticleSystem par in effectStep1Gun)
        {
            par.gameObject.SetActive(true);
            par.Play(true);
        }
        ShootSecondWeaponStep2();
    }

    public void ShootSecondWeaponStep2()
    {
        // Same two-second gap for the second gun.
        this.Delay(2f, () =>
        {
            StartCoroutine(ShootBulletSecondGun());
        });
    }

    public void ShootSecondWeaponStep3()
    {
        for (int i = 0; i < bulletDataSecondGun.Length; i++)
        {
            bulletDataSecondGun[i].bulletInfo.StopShotRoutine();
        }
        foreach(ParticleSystem par in effectStep1Gun)
        {
            par.Stop();
            par.gameObject.SetActive(false);
        }
    }

    public void ChangeAnim_Atk_To_Idle()
    {
    }
    /// <summary>
    /// Stops only the main-gun emitters. The second gun and the effects are left as they are.
    /// </summary>
    public void FinishTweenShootMainWeapon()
    {
        StopShootMainWeapon();
    }

    private void StopShootMainWeapon()
    {
        for (int i = 0; i < bulletDataMainGun.Length; i++)
        {
            bulletDataMainGun[i].bulletInfo.StopShotRoutine();
        }
    }
}
