/*
 * Runs a sweeping laser attack. Step 1 sets the charge trigger and plays the laser effect. Three
 * seconds later the effect is hidden, a rotation tween sweeps the laser to one side and all listed
 * guns start firing. A call counter makes successive sweeps alternate direction. Step 3 returns
 * the animators to idle at once and, 1.8 seconds later, stops the guns and resets the laser
 * rotation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;
using ZenveZa;

public class BossThienSuArrowGun : MonoBehaviour
{

    /// <summary>
    /// Z-axis angles in degrees and tween durations; Start turns each angle into a pair of mirrored
    /// Euler targets.
    /// </summary>
    [TitleAttribute("GÓC QUAY CỦA LASER")]
    public float laserRotationPhase1;
    public float laserRotationPhase2;
    public float durationRotationPhase1;
    public float durationRotationPhase2;

    public TweenRotation tweenRotLaser;
    public ParticleSystem effectLaser;
    public BossThienSuClanWarAction bossActionObj;
    public Animator[] animLaserList;
    public UbhShotCtrl[] listGun;

    Vector3 laserToLeftPhase1;
    Vector3 laserToRightPhase1;

    Vector3 laserToLeftPhase2;
    Vector3 laserToRightPhase2;


    /// <summary>
    /// Counts sweeps since the component was created; its parity picks the sweep direction.
    /// </summary>
    int count;
    // Start is called before the first frame update
    void Start()
    {
        // Left is the positive angle and right the negative one around Z; with laserRotationPhase1
        // = 30 the targets are (0,0,30) and (0,0,-30).
        laserToLeftPhase1 = new Vector3(0, 0, laserRotationPhase1);
        laserToRightPhase1 = new Vector3(0, 0, -laserRotationPhase1);

        laserToLeftPhase2 = new Vector3(0, 0, laserRotationPhase2);
        laserToRightPhase2 = new Vector3(0, 0, -laserRotationPhase2);
    }

    #region SkyData
    public void ShootArrowStep1()
    {
        Debug.LogError("ShootArrowStep1");
        foreach (var item in animLaserList)
        {
            item.SetTrigger("isLaserAttack2");
        }
        effectLaser.gameObject.SetActive(true);
        effectLaser.Play();
        StartCoroutine(ShootArrowStep2());

    }

    public IEnumerator ShootArrowStep2()
    {
        yield return new WaitForSeconds(3);
        // If the object was deactivated during the wait, nothing fires and this component's
        // coroutines are stopped.
        if(gameObject.activeInHierarchy)
        {
            effectLaser.Stop();
            effectLaser.gameObject.SetActive(false);
            count++;
            tweenRotLaser.duration = durationRotationPhase1;
            // On the first sweep count becomes 1, which is odd, so the laser goes right; the
            // second sweep goes left, and so on.
            if (count % 2 == 0)
            {
                tweenRotLaser.to = laserToLeftPhase1;
            }
            else
            {
                tweenRotLaser.to = laserToRightPhase1;
            }
            tweenRotLaser.enabled = true;
            // Resetting makes each sweep replay from the tween's start value toward the newly
            // chosen target.
            tweenRotLaser.ResetToBeginning();
            if (listGun != null)
            {
                foreach (var bullet in listGun)
                {
                    bullet.StartShotRoutine();
                }
            }
        }
        else
        {
            StopAllCoroutines();
        }
    }

    public void ShootArrowStep3()
    {
        this.Delay(1.8f, () =>
        {
            foreach (var bullet in listGun)
            {
                bullet.StopShotRoutine();
            }
            // Puts the laser back to neutral rotation before the tween is disabled.
            tweenRotLaser.transform.localRotation = Quaternion.Euler(Vector3.zero);
            tweenRotLaser.enabled = false;
        });
        // Runs immediately rather than inside the delay, so the idle trigger comes 1.8 seconds
        // before the guns stop.
        Change_Atk_To_Idle();
    }

    public void Change_Atk_To_Idle()
    {
        foreach (var item in animLaserList)
        {
            item.SetTrigger("isLaserIdle");
        }
    }

    #endregion
}
