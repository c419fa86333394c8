/*
 * Holds per-aircraft state. InitData sets the identity once, and the Add and Change methods raise
 * the weapon stats. InitData stores the type, rank and shot type, and reads the starting skill
 * count from the AircraftSheet row for the type's integer value. The level fields change by
 * exactly the given amount with no clamping, so a negative amount lowers them. The percent fields
 * are fractions that callers add to 1, as GunPlayerShotBulletHell does with
 * mainWeaponPowerPercent.
 */
using UnityEngine;

public class Aircraft : MonoBehaviour
{
    [HideInInspector] public bool aircraftIsStopMove;
    /// <summary>
    /// GunPlayerShotBulletHell reads this flag on the player's main aircraft and skips shots while
    /// it is true.
    /// </summary>
    [HideInInspector] public bool aircraftIsReloading;
    [HideInInspector] public bool aircraftUsingActiveShield;
    [HideInInspector] public PlayerController playerControllerFalconScript;
    [HideInInspector] public Rank rank;
    [HideInInspector] public TypePlaneShot typePlaneShot;
    [HideInInspector] public int mainWeaponPowerLevel;
    [HideInInspector] public int mainWeaponQuantityLevel;
    [HideInInspector] public int mainWeaponSpeedLevel;
    [HideInInspector] public int secondWeaponPowerLevel;
    [HideInInspector] public int secondWeaponSpeedLevel;
    [HideInInspector] public float mainWeaponPowerPercent;
    [HideInInspector] public float mainWeaponSpeedPercent;
    [HideInInspector] public float secondWeaponPowerPercent;
    [HideInInspector] public float secondWeaponSpeedPercent;
    [HideInInspector] public int usingSkillNumber;

    [SerializeField] private ParticleSystem effectPowerUp;

    private AircraftTypeEnum aircraftType;

    public AircraftTypeEnum AircraftType
    {
        get { return aircraftType; }
    }

    public void InitData(AircraftTypeEnum type, Rank rankInit, TypePlaneShot typePlaneShotInit)
    {
        aircraftType = type;
        rank = rankInit;
        typePlaneShot = typePlaneShotInit;
        // Looks up the row by the enum's integer value; for example, FuryOfAres reads row 3.
        usingSkillNumber = AircraftSheet.Get((int)type).using_skill_number;
    }

    public void AddMainWeaponPowerLevel(int amount, bool showEffect)
    {
        mainWeaponPowerLevel += amount;
        // The effect plays only when showEffect is true and a particle system is assigned; the
        // level changes either way.
        if (showEffect && effectPowerUp != null)
        {
            effectPowerUp.Play();
        }
    }

    public void AddMainWeaponQuantityLevel(int amount)
    {
        mainWeaponQuantityLevel += amount;
    }

    public void AddMainWeaponSpeedLevel(int amount)
    {
        mainWeaponSpeedLevel += amount;
    }

    public void AddSecondWeaponPowerLevel(int amount)
    {
        secondWeaponPowerLevel += amount;
    }

    public void AddSecondWeaponSpeedLevel(int amount)
    {
        secondWeaponSpeedLevel += amount;
    }

    public void ChangeMainWeaponPowerPercent(float amount)
    {
        mainWeaponPowerPercent += amount;
    }

    public void ChangeMainWeaponSpeedPercent(float amount)
    {
        mainWeaponSpeedPercent += amount;
    }

    public void ChangeSecondWeaponPowerPercent(float amount)
    {
        secondWeaponPowerPercent += amount;
    }

    public void ChangeSecondWeaponSpeedPercent(float amount)
    {
        secondWeaponSpeedPercent += amount;
    }

    /// <summary>
    /// Adds rather than sets, so pass a negative amount to lower the count.
    /// </summary>
    public void ChangeUsingSkillNumber(int amount)
    {
        usingSkillNumber += amount;
    }
}
