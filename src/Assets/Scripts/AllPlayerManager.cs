/*
 * Holds the campaign and coop players and answers OnCallingBackup messages. Awake publishes this
 * object as Instance, so the last one to wake wins. While enabled, it listens for the message. The
 * handler bumps the aircraft's per-day usage count and switches the campaign player to that backup
 * aircraft.
 */
using com.ootii.Messages;
using UnityEngine;

public class AllPlayerManager : MonoBehaviour
{
    static AllPlayerManager instance;
    public static AllPlayerManager Instance { get { return instance; } }

    public PlayerInit playerCampaign;
    public PlayerInit playerCoop;
    public Material[] listMaterial;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Registration mirrors OnDisable with the same arguments, so a disabled object leaves no
    /// listener behind.
    /// </summary>
    void OnEnable()
    {
        MessageDispatcher.AddListener("OnCallingBackup", OnCallingBackup, true);
    }

    void OnDisable()
    {
        MessageDispatcher.RemoveListener("OnCallingBackup", OnCallingBackup, true);
    }

    void OnCallingBackup(IMessage rMessage)
    {
        // The message Data must hold an AircraftTypeEnum value; a value of another boxed type
        // makes this cast throw.
        AircraftTypeEnum aircraftType = (AircraftTypeEnum)rMessage.Data;
        ZaltebexCacheGame.SetAircraftUsedTimePerDay(aircraftType, ZaltebexCacheGame.GetAircraftUsedTimePerDay(aircraftType) + 1);
        playerCampaign.usingAircraftBackup = true;
        playerCampaign.InitAircraftBackup(aircraftType);
    }
}
