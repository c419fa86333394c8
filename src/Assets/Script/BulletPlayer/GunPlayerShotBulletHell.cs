/*
 * Fires player bullets on a fixed timer for whichever main Aircraft or Wingman component sits on
 * this object. Start caches the parent PlayerInit and the local components, then loops forever as
 * a coroutine. Each pass waits timeBetweenShots before trying to fire, so the first bullet leaves
 * one interval after start. Shot takes a bullet from GetBullet, launches it, and hands it the
 * damage from Power and the shot type.
 */
using System.Collections;
using UnityEngine;
using ZenveZa;

public class GunPlayerShotBulletHell : UbhBaseShot
{
    public float bulletSpeed = 10f;
    public float timeBetweenShots = 0.1f;

    private PlayerInit playerInit;
    private Aircraft aircraft;
    private Wingman wingman;

    IEnumerator Start()
    {
        playerInit = GetComponentInParent<PlayerInit>();
        aircraft = GetComponent<Aircraft>();
        wingman = GetComponent<Wingman>();
        while (true)
        {
            yield return new WaitForSeconds(timeBetweenShots);
            // Reloading is read from the player's main Aircraft, not the local component, so a
            // wingman also holds fire while the main aircraft reloads.
            if (!Singleton<MainScene>.Instance.gameFinished && !playerInit.Aircraft.aircraftIsReloading)
            {
                Shot();
            }
        }
    }

    public override void Shot()
    {
        UbhBullet bullet = GetBullet(transform.position);
        bullet.Shot(bulletSpeed, Quaternion.identity);
        // Needs either aircraft or wingman to be present; with neither, reading
        // wingman.typePlaneShot throws.
        bullet.GetComponent<BulletPlayerValue>().SetValueStart(null, Power(), playerInit, aircraft != null ? aircraft.typePlaneShot : wingman.typePlaneShot);
    }

    int Power()
    {
        // In PvP2v2Player mode every bullet carries zero power.
        if (playerInit.typePlayerByMode == TypePlayerByModeEnum.PvP2v2Player)
        {
            return 0;
        }
        if (aircraft != null)
        {
            // The percent is a fraction added to 1, and the result is floored. For example, level
            // 5 with 0.3 gives floor(6.5) = 6.
            return Mathf.FloorToInt(aircraft.mainWeaponPowerLevel * (1f + aircraft.mainWeaponPowerPercent));
        }
        return Mathf.FloorToInt(wingman.powerLevel * (1f + wingman.mainWeaponPowerPercent));
    }
}
