/*
 * Drives one gun that has two attack modes sharing one charge effect. In main-weapon mode, the
 * bulletData that BossDomDomClanWarAction.ShootTargetDuoi assigns is fired entry by entry from a
 * coroutine. In plasma mode, the single gunPlasma controller is started instead. Both modes start
 * firing 1.36 seconds after step 1 shows the effect. Both step 3 methods stop firing at once but
 * keep the effect visible for one more second before hiding it.
 */
using ZenveZa;
using System.Collections;
using UnityEngine;

public class BossDomDomChuaTargetGun : MonoBehaviour
{
    public ParticleSystem effectStep1Gun;
    public BossDomDomClanWarAction bossActionObj;
    public BulletData[] bulletData;
    public UbhShotCtrl gunPlasma;

    void OnDisable()
    {
        effectStep1Gun.gameObject.SetActive(false);
    }

    /// <summary>
    /// Starts each entry's controller in order and waits that entry's timeNextShoot before the
    /// next. With waits of 0.5 and 1, the second controller starts 0.5 s after the first. Started
    /// controllers are not stopped here; ShootMainWeaponStep3 or FinishTweenShootMainWeapon stop
    /// them.
    /// </summary>
    public IEnumerator ShootBullet()
    {
        if (gameObject.activeInHierarchy && bulletData != null)
        {
            foreach (var item in bulletData)
            {
                item.bulletInfo.StartShotRoutine();
                yield return new WaitForSeconds(item.timeNextShoot);
            }
        }
    }

    public void ShootMainWeaponStep1()
    {
        effectStep1Gun.gameObject.SetActive(true);
        effectStep1Gun.Play(true);
        ShootMainWeaponStep2();
    }

    public void ShootPlasmaStep1()
    {
        effectStep1Gun.gameObject.SetActive(true);
        effectStep1Gun.Play(true);
        ShootPlasmaStep2();
    }

    public void ShootMainWeaponStep2()
    {
        this.Delay(1.36f, () =>
        {
            // The coroutine belongs to this component, so Unity ends it if this GameObject is
            // deactivated partway through the list.
            StartCoroutine(ShootBullet());
        });
    }

    public void ShootPlasmaStep2()
    {
        this.Delay(1.36f, () =>
        {
            if (gameObject.activeInHierarchy && gunPlasma != null)
            {
                gunPlasma.StartShotRoutine();
            }
        });
    }

    public void ShootMainWeaponStep3()
    {
        // Null bulletData is tolerated here, which covers step 3 being called when no shot data
        // was ever assigned.
        if (bulletData != null)
        {
            foreach (var item in bulletData)
            {
                item.bulletInfo.StopShotRoutine();
            }
        }
        this.Delay(1f, () =>
        {
            effectStep1Gun.Stop();
            effectStep1Gun.gameObject.SetActive(false);
        });
    }

    public void ShootPlasmaStep3()
    {
        if (gunPlasma != null)
        {
            gunPlasma.StopShotRoutine();
        }

        this.Delay(1f, () =>
        {
            effectStep1Gun.Stop();
            effectStep1Gun.gameObject.SetActive(false);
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
        if (bulletData != null)
        {
            foreach (var item in bulletData)
            {
                item.bulletInfo.StopShotRoutine();
            }
        }
    }
}
