/*
 * Runs a missile attack on left and right launchers by pairing animator triggers with shot
 * controllers. Step 1 triggers isAttack1 and hands off to step 2, which 0.6 s later triggers
 * isAttack2 and starts every controller. Step 3 triggers isAttack3, stops the controllers, and
 * returns the animators to isIdle 0.6 s later. FinishTweenShootMainWeapon only stops the
 * controllers.
 */
using PathologicalGames;
using ZenveZa;
using UnityEngine;

public class BossDomDomMainWeaponLeftRight : MonoBehaviour
{

    public Animator[] animMissileList;
    public UbhShotCtrl[] gunCtrlListUse;

    public void ShootMainWeaponStep1()
    {
        foreach (var item in animMissileList)
        {
            item.SetTrigger("isAttack1");
        }
        ShootMainWeaponStep2();
    }

    public void ShootMainWeaponStep2()
    {
        this.Delay(0.6f, () =>
        {
            foreach (var item in animMissileList)
            {
                item.SetTrigger("isAttack2");
            }
            // Only the shooting is skipped when the object is inactive; the isAttack2 trigger is
            // still set above.
            if (gameObject.activeInHierarchy)
            {
                foreach (var item in gunCtrlListUse)
                {
                    item.StartShotRoutine();
                }
            }
        });
    }

    public void ShootMainWeaponStep3()
    {
        foreach (var item in animMissileList)
        {
            item.SetTrigger("isAttack3");
        }
        foreach (var item in gunCtrlListUse)
        {
            item.StopShotRoutine();
        }
        this.Delay(0.6f, () =>
        {
            ChangeAnim_Atk_To_Idle();
        });
    }

    public void ChangeAnim_Atk_To_Idle()
    {
        foreach (var item in animMissileList)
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
        foreach (var item in gunCtrlListUse)
        {
            item.StopShotRoutine();
        }
    }
}
