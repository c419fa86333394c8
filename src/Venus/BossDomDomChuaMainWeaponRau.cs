/*
 * Runs a three-step attack for a group of guns. Step 1 shows and plays every charge particle
 * effect, then hands off to step 2, which starts every shot controller after 2 seconds. Step 3
 * waits 0.3 seconds, then stops the controllers and hides the effects. OnDisable hides the effects
 * so that a disabled boss leaves none on screen. FinishTweenShootMainWeapon stops only the
 * controllers and leaves the effects as they are.
 */
using PathologicalGames;
using ZenveZa;
using UnityEngine;

public class BossDomDomChuaMainWeaponRau : MonoBehaviour
{

    public ParticleSystem[] effectStep1GunList;
    public UbhShotCtrl[] gunCtrlList;

    void OnDisable()
    {
        foreach (var item in effectStep1GunList)
        {
            item.gameObject.SetActive(false);
        }
    }

    public void ShootMainWeaponStep1()
    {
        foreach (var item in effectStep1GunList)
        {
            item.gameObject.SetActive(true);
            item.Play(true);
        }
        ShootMainWeaponStep2();
    }

    public void ShootMainWeaponStep2()
    {
        this.Delay(2f, () =>
        {
            // Checked after the 2-second wait, so nothing fires if the object was deactivated
            // while it was charging.
            if (gameObject.activeInHierarchy)
            {
                foreach (var item in gunCtrlList)
                {
                    item.StartShotRoutine();
                }
            }
        });
    }

    public void ShootMainWeaponStep3()
    {
        this.Delay(0.3f, () =>
        {
            foreach (var item in gunCtrlList)
            {
                item.StopShotRoutine();
            }
            foreach (var item in effectStep1GunList)
            {
                item.Stop();
                item.gameObject.SetActive(false);
            }
        });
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
        foreach (var item in gunCtrlList)
        {
            item.StopShotRoutine();
        }
    }
}
