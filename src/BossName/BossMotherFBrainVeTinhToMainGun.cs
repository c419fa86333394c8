/*
 * Runs one satellite's shield. Step1 shows the shield, 0.75 s later Step2 starts the gun in
 * looping mode, and after timeShowShield seconds Step3 stops the gun and hides the shield.
 * Disabling the object also stops the gun.
 */
using ZenveZa;
using UnityEngine;

public class BossMotherFBrainVeTinhToMainGun : MonoBehaviour
{
    public UbhShotCtrl gun;
    public GameObject effectShield;
    public float timeShowShield;

    private void OnDisable()
    {
        StopShootMainGun();
    }

    public void ShootMainGun()
    {
        if (gameObject.activeInHierarchy && gun != null)
        {
            // Looping is forced on so the gun keeps firing until StopShootMainGun runs.
            gun.m_loop = true;
            gun.StartShotRoutine();
        }
    }

    public void StopShootMainGun()
    {
        if (gun != null)
        {
            gun.StopShotRoutine();
        }
    }

    public void ShowShieldStep1()
    {
        effectShield.gameObject.SetActive(true);
        // Step1 chains into Step2 and Step3 by itself, so one call runs the whole shield cycle.
        this.Delay(0.75f, () =>
        {
            ShowShieldStep2();
        });
    }

    public void ShowShieldStep2()
    {
        ShootMainGun();
        this.Delay(timeShowShield, () =>
        {
            ShowShieldStep3();
        });
    }

    public void ShowShieldStep3()
    {
        StopShootMainGun();
        effectShield.gameObject.SetActive(false);
    }
}
