/*
 * Each time this component is enabled, it sets its gun to loop and starts firing after 2.5 s, if
 * the gun still exists and the object is still active.
 */
using ZenveZa;
using UnityEngine;

public class BossDomDomChuaGunPlasma : MonoBehaviour
{
    public UbhShotCtrl gun;
    
    private void OnEnable()
    {
        gun.m_loop = true;
        ShootGun();
    }

    private void OnDisable()
    {
        StopAllCoroutines();
    }


    public  void ShootGun()
    {
        this.Delay(2.5f, () =>
        {
            if (gameObject.activeInHierarchy && gun != null)
            {
                gun.StartShotRoutine();
            }
        });
    }
}
