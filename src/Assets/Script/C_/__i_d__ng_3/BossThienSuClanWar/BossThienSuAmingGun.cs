/*
 * Drives a multi-animator aiming attack in three externally called steps. Step 1 sets the first
 * attack trigger on every animator and, half a second later, sets the second trigger and starts a
 * timed sequence of bullet emitters. Step 3 sets the third trigger, stops those emitters and
 * returns the animators to idle after another half second. A separate stop path halts the
 * listGunCtrlUse controllers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZenveZa;

public class BossThienSuAmingGun : MonoBehaviour
{
    Animator anim;
    public Animator[] animList;
    public BossThienSuClanWarAction bossActionObj;
    public UbhShotCtrl[] listGunCtrlUse;
    public BulletData[] bulletDataAming;
    #region SkyData
    /// <summary>
    /// Starts each configured emitter in array order and waits its timeNextShoot before the next
    /// one; if the object is inactive or the array is null it yields nothing.
    /// </summary>
    public IEnumerator ShootBulletAming()
    {
        if (gameObject.activeInHierarchy)
        {
            if (bulletDataAming != null)
            {
                foreach (var bullet in bulletDataAming)
                {
                    bullet.bulletInfo.StartShotRoutine();
                    yield return new WaitForSeconds(bullet.timeNextShoot);
                }
            }
        }
            
    }

    public void ShootAmingWeaponStep1()
    {
        Debug.LogError("ShootAmingWeaponStep1");
        foreach (var item in animList)
        {
            item.SetTrigger("isAttack1");
        }
        // Started by name, so the string must match the method name exactly.
        StartCoroutine("ShootAmingWeaponStep2");
    }

    IEnumerator ShootAmingWeaponStep2()
    {
        yield return new WaitForSeconds(0.5f);
        foreach (var item in animList)
        {
            item.SetTrigger("isAttack2");
        }
        StartCoroutine(ShootBulletAming());
    }

    public void ShootAmingWeaponStep3()
    {
        foreach (var item in animList)
        {
            item.SetTrigger("isAttack3");
        }

        // This loop has no null check, unlike ShootBulletAming, so step 3 needs bulletDataAming
        // assigned.
        foreach (var bullet in bulletDataAming)
        {
            bullet.bulletInfo.StopShotRoutine();
        }
        StartCoroutine("ChangeAnim_Atk_To_Idle");
    }

    IEnumerator ChangeAnim_Atk_To_Idle()
    {
        yield return new WaitForSeconds(0.5f);
        foreach (var item in animList)
        {
            item.SetTrigger("isIdle");
        }
    }

    public void FinishTweenShootMainWeapon()
    {
        StopShootMainWeapon();
    }

    void StopShootMainWeapon()
    {
        foreach (var item in listGunCtrlUse)
        {
            item.StopShotRoutine();
        }
    }
    #endregion
}
