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
        if (bullet != null)
        {
            // direction
            bullet.transform.rotation = this.transform.rotation;
            MissileHommingCtrl missileHommingCtrl = bullet.GetComponent<MissileHommingCtrl>();

            // show/Shoot missile
            missileHommingCtrl.FindTarget();
        }
    }
}
