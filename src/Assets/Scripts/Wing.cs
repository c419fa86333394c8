/*
 * Holds per-instance wing data. InitData sets the wing type, rank, slot and owning PlayerInit. The
 * power fields only accumulate the amounts added, with no upper bound. WingType exposes the type
 * as read-only.
 */
using UnityEngine;

public class Wing : MonoBehaviour
{
    [HideInInspector] public Rank rank;
    [HideInInspector] public TypePlaneShot typePlaneShot;
    [HideInInspector] public PlayerInit playerInit;
    [HideInInspector] public int powerLevel;
    [HideInInspector] public float powerPercent;

    private WingTypeEnum wingType;

    public WingTypeEnum WingType
    {
        get { return wingType; }
    }

    public void InitData(WingTypeEnum type, Rank rankInit, TypePlaneShot typePlaneShotInit, PlayerInit playerInitOwner)
    {
        wingType = type;
        rank = rankInit;
        typePlaneShot = typePlaneShotInit;
        playerInit = playerInitOwner;
    }

    public void AddPowerLevel(int amount)
    {
        powerLevel += amount;
    }

    public void ChangePowerPercent(float amount)
    {
        // For example, adding 0.5 and then -0.2 leaves powerPercent at 0.3.
        powerPercent += amount;
    }
}
