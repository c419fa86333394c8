/*
 * Holds per-instance wingman data. InitData records type, rank and slot, and captures the current
 * local position, which ReloadData later restores.
 */
using UnityEngine;

public class Wingman : MonoBehaviour
{
    [HideInInspector] public Rank rank;
    [HideInInspector] public TypePlaneShot typePlaneShot;
    [HideInInspector] public int powerLevel;
    [HideInInspector] public float mainWeaponPowerPercent;

    private WingmanTypeEnum wingmanType;
    private Vector3 posInFormation;

    public WingmanTypeEnum WingmanType
    {
        get { return wingmanType; }
    }

    public void InitData(WingmanTypeEnum type, Rank rankInit, TypePlaneShot typePlaneShotInit)
    {
        wingmanType = type;
        rank = rankInit;
        typePlaneShot = typePlaneShotInit;
        // Captured only here, so InitData must run before ReloadData can put the wingman back at
        // this local position.
        posInFormation = transform.localPosition;
    }

    public void AddPowerLevel(int amount)
    {
        powerLevel += amount;
    }

    public void ChangeMainWeaponPowerPercent(float amount)
    {
        // Adds the amount as given; a negative amount lowers it.
        mainWeaponPowerPercent += amount;
    }

    public void ReloadData()
    {
        transform.localPosition = posInFormation;
    }
}
