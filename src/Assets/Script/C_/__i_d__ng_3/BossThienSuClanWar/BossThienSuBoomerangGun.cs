/*
 * Drives a boomerang attack on a single Animator. Step 1 sets the first trigger and, 0.2 seconds
 * later, step 2 sets the second trigger and starts every gun controller if the object is active.
 * Step 3 sets the third trigger, stops the guns and returns to idle. StartShootTest is a repeating
 * driver that reruns step 1 every eight seconds until the object becomes inactive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZenveZa;

public class BossThienSuBoomerangGun : MonoBehaviour
{
    Animator anim;
    public UbhShotCtrl[] gunCtrlList;
    void Awake()
    {
        // Every step uses this cached Animator, so one must sit on the same GameObject.
        anim = GetComponent<Animator>();
    }

    IEnumerator StartShootTest()
    {
        ShootMainWeaponStep1();
        while (true)
        {
            yield return new WaitForSeconds(8f);
            // The check runs after each eight-second wait; once the object is inactive the loop
            // stops for good and nothing here restarts it.
            if (gameObject.activeInHierarchy)
            {
                ShootMainWeaponStep1();
            }
            else
            {
                StopAllCoroutines();
                break;
            }
        }
    }

    #region SkyData
    public void ShootMainWeaponStep1()
    {
        Debug.LogError("ShootBoomerangStep1 ");

        anim.SetTrigger("isAttack1");
        this.Delay(0.2f, () =>
        {
            ShootMainWeaponStep2();
        });
    }

    public void ShootMainWeaponStep2()
    {
        anim.SetTrigger("isAttack2");
        if (gameObject.activeInHierarchy)
        {
            foreach (var gun in gunCtrlList)
            {
                gun.StartShotRoutine();
            }
        }
            
    }

    public void ShootMainWeaponStep3()
    {
        anim.SetTrigger("isAttack3");
        foreach (var gun in gunCtrlList)
        {
            gun.StopShotRoutine();
        }
        ChangeAnim_Atk_To_Idle();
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
        foreach (var gun in gunCtrlList)
        {
            gun.StopShotRoutine();
        }
    }
    #endregion
}
