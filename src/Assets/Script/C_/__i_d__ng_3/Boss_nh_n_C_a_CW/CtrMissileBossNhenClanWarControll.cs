/*
 * Each Shot fires one pooled missile aligned with this emitter's rotation and tells its homing
 * controller to find the player.
 */
using UnityEngine;

public class CtrMissileBossNhenClanWarControll : UbhBaseShot
{
    // Start is called before the first frame update
    void Start()
    {

    }

    public override void Shot()
    {
        UbhBullet bullet = GetBullet(transform.position, false);
        // When GetBullet returns null the shot is skipped.
        if (bullet != null)
        {
            // direction
            bullet.transform.rotation = this.transform.rotation;
            BossNhenCuaBulletMissileControll missileHommingCtrl = bullet.GetComponent<BossNhenCuaBulletMissileControll>();

            // show/Shoot missile
            missileHommingCtrl.FindPlayer();
        }
    }
}
