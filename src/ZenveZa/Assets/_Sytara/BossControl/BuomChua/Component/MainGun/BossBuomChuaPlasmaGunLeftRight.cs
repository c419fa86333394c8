/*
 * Runs the boss's plasma attack. Step one sets isRotationGunPlasma, restarts both rotation tweens
 * and pauses the boss path. After 0.6 s step two plays the effect, and the gun fires 3.2 s after
 * that, 3.8 s after step one. Step three resumes movement, clears the flag and zeroes both
 * rotations. The laser guns read the flag to stop aiming, and the boss action reads it to delay
 * its laser attack.
 */
using ZenveZa;
using UnityEngine;

public class BossBuomChuaPlasmaGunLeftRight : MonoBehaviour
{
    public BossBuomChuaClanWarAction bossObj;
    public ParticleSystem effect;
    public UbhShotCtrl gun;
    public TweenRotation tweenLaserLeft;
    public TweenRotation tweenLaserRight;
    /// <summary>
    /// Read by the laser guns' Update and by the boss's ShootLaser, so it must be cleared in
    /// ShootPlasmaStep3.
    /// </summary>
    public bool isRotationGunPlasma;


    public void ShootPlasmaStep1()
    {
        isRotationGunPlasma = true;
        tweenLaserLeft.enabled = true;
        tweenLaserRight.enabled = true;
        tweenLaserLeft.ResetToBeginning();
        tweenLaserRight.ResetToBeginning();
        bossObj.M_SplineMove.Pause();
        this.Delay(0.6f, () => { ShootPlasmaStep2(); });
    }

    public void ShootPlasmaStep2()
    {
        effect.Play();
        this.Delay(3.2f, () =>
        {
            // The object may have gone inactive during the 3.2 s wait, so the gun is checked again
            // before it fires.
            if (gameObject.activeInHierarchy && gun != null)
            {
                gun.StartShotRoutine();
            }
        });
    }

    public void ShootPlasmaStep3()
    {
        bossObj.M_SplineMove.Resume();
        isRotationGunPlasma = false;
        // Sets world rotation to zero so the next attack starts straight. The tweens themselves
        // are not disabled here.
        tweenLaserLeft.gameObject.transform.rotation = Quaternion.Euler(Vector3.zero);
        tweenLaserRight.gameObject.transform.rotation = Quaternion.Euler(Vector3.zero);
    }
}
