/*
 * Parses a JSON string with JsonFx into per-item rank and level arrays for planes, wingmen and
 * wings.
 */
using JsonFx.Json;

public static class PlayerDataUtil
{
    public class PlayerProfileData
    {
        public int[] listRankPlane;
        public int[] listLevelPlane;
        public int[] listRankWingman;
        public int[] listLevelWingmanNew;
        public int[] listRankWing;
        public int[] listLevelWing;
    }

    public static PlayerProfileData StringToObject(string data)
    {
        return JsonReader.Deserialize<PlayerProfileData>(data);
    }
}
