/*
 * Drives this boss's centre weapon. Step one sets the first trigger and calls step two after 0.2
 * s. Step two fires bulletData in sequence from a coroutine. Step three stops the sequence and
 * every shot routine and switches straight to idle. FinishTweenShootMainWeapon does the same
 * stopping without the animation triggers.
 */
using System.Collections;
using ZenveZa;
using UnityEngine;

public class BossDomDomChuaMainWeaponCenter : MonoBehaviour
{
    private Animator anim;
    public BossDomDomClanWarAction bossActionObj;

    public BulletData[] bulletData;

    private void Awake()
    {
        anim = GetComponent<Animator>();
    }

    public IEnumerator ShootBullet()
    {
        if (gameObject.activeInHierarchy)
        {
            if (bulletData != null)
            {
                foreach (var shooting in bulletData)
                {
                    shooting.bulletInfo.StartShotRoutine();
                    // Each entry's timeNextShoot is the wait before the next entry starts.
                    yield return new WaitForSeconds(shooting.timeNextShoot);
                }
            }
        }
    }

    public void ShootMainWeaponStep1()
    {
        anim.SetTrigger("isAttack1");
        this.Delay(0.2f, () => { ShootMainWeaponStep2(); });
    }

    public void ShootMainWeaponStep2()
    {
        anim.SetTrigger("isAttack2");
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(ShootBullet());
        }
    }

    public void ShootMainWeaponStep3()
    {
        anim.SetTrigger("isAttack3");
        // Stopping the coroutine first keeps entries that have not fired from starting after the
        // stop.
        StopAllCoroutines();

        if (bulletData != null)
        {
            foreach (var shooting in bulletData)
            {
                shooting.bulletInfo.StopShotRoutine();
            }
        }

        // Unlike the left and right guns, this weapon goes to idle right away, with no delay.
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

    private void StopShootMainWeapon()
    {
        StopAllCoroutines();
        if (bulletData != null)
        {
            foreach (var shooting in bulletData)
            {
                shooting.bulletInfo.StopShotRoutine();
            }
        }
    }
}
