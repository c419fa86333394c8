/*
 * Drives one side's missile launcher in three steps. Step 1 sets the attack trigger and plays a
 * charge effect. Step 2 fires the assigned bullet data in order with per-entry gaps. Step 3
 * cancels pending firing, stops every emitter and hides the effect. The boss action assigns
 * bulletData before step 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossNhenCuaClanWarMissileLeftRight : MonoBehaviour
{
    public ParticleSystem effectStep1Gun;
    Animator anim;
    public BulletData[] bulletData;
    void Awake()
    {
        anim = GetComponent<Animator>();
    }
    private IEnumerator StartShootBullet()
    {
        if (bulletData != null)
        {
            foreach (var bullet in bulletData)
            {
                bullet.bulletInfo.StartShotRoutine();
                yield return new WaitForSeconds(bullet.timeNextShoot);
            }
        }
    }

    #region SkyData
    public void ShootMainWeaponStep1()
    {
        anim.SetTrigger("isAttack1");
        effectStep1Gun.gameObject.SetActive(true);
        effectStep1Gun.Play();
    }

    public void ShootMainWeaponStep2()
    {
        anim.SetTrigger("isAttack2");
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(StartShootBullet());
        }
    }

    public void ShootMainWeaponStep3()
    {
        anim.SetTrigger("isAttack3");
        // Ending StartShootBullet here keeps any later emitter from starting after the stop loop
        // has run.
        StopAllCoroutines();
        // Needs bulletData assigned; this loop has no null check, unlike StartShootBullet.
        foreach (var item in bulletData)
        {
            item.bulletInfo.StopShotRoutine();
        }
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

    void StopShootMainWeapon()
    {
        foreach (var item in bulletData)
        {
            item.bulletInfo.StopShotRoutine();
        }
    }
    #endregion
}
