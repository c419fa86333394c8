/*
 * Makes an enemy bullet that, after timeDelayShoot seconds of each enable, fires one of its gun
 * controllers and then returns itself to the bullet pool. Disabling it stops all of its guns.
 */
using ZenveZa;
using UnityEngine;

public class BossDomDomBulletMiniGun : MonoBehaviour
{
    private UbhBullet ubhBulletIns;

    public UbhShotCtrl[] gunCtrlListUse;
    public float timeDelayShoot = 1;

    private void Start()
    {
        ubhBulletIns = gameObject.GetComponent<UbhBullet>();
    }

    private void OnEnable()
    {
        // OnEnable can run before Start on the first enable, but the delayed callback runs later
        // and by then ubhBulletIns has been set.
        SetShootFromBullet();
    }

    private void OnDisable()
    {
        StopMainWeapon();
    }

    private void SetShootFromBullet()
    {
        this.Delay(timeDelayShoot, () =>
        {
            ubhBulletIns.m_shooting = false;
            ShootMainWeapon();
            // Releases the bullet after its gun starts, so the pool can reuse it.
            UbhObjectPool.instance.ReleaseBullet(ubhBulletIns, false);
        });
    }

    public void ShootMainWeapon()
    {
        if (gameObject.activeInHierarchy)
        {
            // The integer overload returns 0 or 1, so only the first two controllers are ever
            // picked and the array needs at least two.
            gunCtrlListUse[Random.RandomRange(0, 2)].StartShotRoutine();
        }
    }

    public void StopMainWeapon()
    {
        foreach (UbhShotCtrl item in gunCtrlListUse)
        {
            item.StopShotRoutine();
        }
    }
}
