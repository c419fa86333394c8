/*
 * Fires a boss weapon on a fixed schedule. Step1 starts a coroutine that waits 1.1 s and, if the
 * object is still active, starts each BulletData emitter in order with its timeNextShoot gap.
 * Step3 and FinishTweenShootMainWeapon stop every emitter, but only while the object is active.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class BossNhenClanWarMainWeapon : MonoBehaviour
{
    public ParticleSystem effectStep1Gun;
    public BulletData[] bulletData;

    private IEnumerator StartShootBullet()
    {
        // When no data is assigned, the coroutine ends without firing.
        if (bulletData != null)
        {
            for (int i = 0; i < bulletData.Length; i++)
            {
                bulletData[i].bulletInfo.StartShotRoutine();
                yield return new WaitForSeconds(bulletData[i].timeNextShoot);
            }
        }
    }

    public void ShootMainWeaponStep1()
    {
        // The coroutine is started by its name string, so StopCoroutine with the same string can
        // cancel it.
        StartCoroutine("ShootMainWeaponStep2");
    }

    private IEnumerator ShootMainWeaponStep2()
    {
        yield return new WaitForSeconds(1.1f);
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(StartShootBullet());
        }
    }

    public void ShootMainWeaponStep3()
    {
        if (gameObject.activeInHierarchy)
        {
            for (int i = 0; i < bulletData.Length; i++)
            {
                bulletData[i].bulletInfo.StopShotRoutine();
            }
        }
    }

    public void FinishTweenShootMainWeapon()
    {
        StopShootMainWeapon();
    }

    private void StopShootMainWeapon()
    {
        if (gameObject.activeInHierarchy)
        {
            for (int i = 0; i < bulletData.Length; i++)
            {
                bulletData[i].bulletInfo.StopShotRoutine();
            }
        }
    }
}
