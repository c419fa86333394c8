/*
 * Builds a snapshot of the player's aircraft, selected wingmen and selected wing from CacheGame.
 * It serializes the snapshot to JSON and sends it with the player name as CSUpdatePlayer, which
 * waits in NetManager's queue until login.
 */
using JsonFx.Json;
using Mp.Pvp;
using UnityEngine;

public static class PvpUtil
{
    public static void SendUpdatePlayer(string caller, string extra)
    {
        Debug.Log("SendUpdatePlayer from " + caller + " " + extra);
        // Each array's length is the numeric value of the named enum member, and a type's slot is
        // its value minus 1, so value 1 goes to slot 0; any iterated value outside 1 to that
        // length would throw.
        PlayerDataUtil.PlayerProfileData profile = new PlayerDataUtil.PlayerProfileData
        {
            listRankPlane = new int[(int)AircraftTypeEnum.ThunderBolt],
            listLevelPlane = new int[(int)AircraftTypeEnum.ThunderBolt],
            listRankWingman = new int[(int)WingmanTypeEnum.LightningBlade],
            listLevelWingmanNew = new int[(int)WingmanTypeEnum.LightningBlade],
            listRankWing = new int[(int)WingTypeEnum.WingOfResolution],
            listLevelWing = new int[(int)WingTypeEnum.WingOfResolution]
        };
        foreach (AircraftTypeEnum aircraft in System.Enum.GetValues(typeof(AircraftTypeEnum)))
        {
            profile.listRankPlane[(int)aircraft - 1] = (int)CacheGame.GetSpaceShipRank(aircraft);
            // Rank is recorded for every aircraft, but level only when the unlock flag equals 1,
            // otherwise 0.
            profile.listLevelPlane[(int)aircraft - 1] = CacheGame.GetSpaceShipIsUnlocked((int)aircraft) == 1 ? CacheGame.GetSpaceShipLevel(aircraft) : 0;
        }
        // Only the left and right selected wingmen are filled; values at or below None are
        // skipped, and every other slot stays 0.
        foreach (WingmanTypeEnum wingman in new[] { (WingmanTypeEnum)CacheGame.GetWingManLeftUserSelected(), (WingmanTypeEnum)CacheGame.GetWingManRightUserSelected() })
        {
            if (wingman > WingmanTypeEnum.None)
            {
                profile.listRankWingman[(int)wingman - 1] = (int)CacheGame.GetWingmanRank(wingman);
                profile.listLevelWingmanNew[(int)wingman - 1] = CacheGame.GetWingmanLevel(wingman);
            }
        }
        WingTypeEnum wing = (WingTypeEnum)CacheGame.GetWingUserSelected();
        if (wing > WingTypeEnum.None)
        {
            profile.listRankWing[(int)wing - 1] = (int)CacheGame.GetWingRank(wing);
            profile.listLevelWing[(int)wing - 1] = CacheGame.GetWingLevel(wing);
        }
        new CSUpdatePlayer(CachePvp.Name, JsonWriter.Serialize(profile)).Send();
    }
}
