/*
 * Drives a group of missile animators that share one bullet list. Step one sets their first
 * trigger, and after 0.6 s step two sets the second trigger and fires bulletdata in sequence. Step
 * three stops the sequence and the shot routines, then returns the animators to idle 0.6 s later.
 */
using System.Collections;
using ZenveZa;
using UnityEngine;

public class BossDomDomChuaLaserGunLeftRight : MonoBehaviour
{
    public Animator[] animMissileList;
    public BulletData[] bulletdata;

    /// <summary>
    /// Fires entries in order with timeNextShoot gaps. An inactive object stops its coroutines and
    /// fires nothing.
    /// </summary>
    public IEnumerator ShootBullet()
    {
        if (gameObject.activeInHierarchy)
        {
            if (bulletdata != null)
            {
                foreach (var shooting in bulletdata)
                {
                    shooting.bulletInfo.StartShotRoutine();
                    yield return new WaitForSeconds(shooting.timeNextShoot);
                }
            }
        }
        else
        {
            StopAllCoroutines();
        }
    }

    public void ShootMainWeaponStep1()
    {
        foreach (Animator item in animMissileList)
        {
            item.SetTrigger("isAttack1");
        }

        ShootMainWeaponStep2();
    }

    public void ShootMainWeaponStep2()
    {
        this.Delay(0.6f, () =>
        {
            foreach (Animator item in animMissileList)
            {
                item.SetTrigger("isAttack2");
            }

            // The object may have gone inactive during the 0.6 s delay, and a coroutine cannot
            // start on an inactive object.
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(ShootBullet());
            }
        });
    }

    public void ShootMainWeaponStep3()
    {
        foreach (Animator item in animMissileList)
        {
            item.SetTrigger("isAttack3");
        }
        StopAllCoroutines();

        // Unlike ShootBullet, this loop has no null check, so bulletdata must be assigned before
        // step three runs.
        foreach (var item1 in bulletdata)
        {
            item1.bulletInfo.StopShotRoutine();
        }

        // The idle trigger waits 0.6 s so the third attack animation has time to play.
        this.Delay(0.6f, () => { ChangeAnim_Atk_To_Idle(); });
    }

    public void ChangeAnim_Atk_To_Idle()
    {
        foreach (Animator item in animMissileList)
        {
            item.SetTrigger("isIdle");
        }
    }

    public void FinishTweenShootMainWeapon()
    {
        StopShootMainWeapon();
    }

    private void StopShootMainWeapon()
    {
        foreach (var item in bulletdata)
        {
            item.bulletInfo.StopShotRoutine();
        }
    }
}
