using Mp.Pvp;

public static class CachePvp
{
    public static bool canPause;
    public static Player MyTeamate;

    public static int HighestShip(PlayerDataUtil.PlayerProfileData data)
    {
        return Highest(data.listRankPlane, data.listLevelPlane, 0);
    }

    public static int HighestWingmanLeft(PlayerDataUtil.PlayerProfileData data)
    {
        return Highest(data.listRankWingman, data.listLevelWingmanNew, 0);
    }

    public static int HighestWingmanRight(PlayerDataUtil.PlayerProfileData data)
    {
        int left = HighestWingmanLeft(data);
        return left > 0 ? Highest(data.listRankWingman, data.listLevelWingmanNew, left) : 0;
    }

    public static int HighestWing(PlayerDataUtil.PlayerProfileData data)
    {
        return Highest(data.listRankWing, data.listLevelWing, 0);
    }

    static int Highest(int[] listRank, int[] listLevel, int typeSkip)
    {
        int highest = 0;
        for (int i = 0; i < listRank.Length; i++)
        {
            if (i + 1 == typeSkip || listLevel[i] <= 0)
            {
                continue;
            }
            if (highest == 0 || listRank[i] > listRank[highest - 1]
                || (listRank[i] == listRank[highest - 1] && listLevel[i] > listLevel[highest - 1]))
            {
                highest = i + 1;
            }
        }
        return highest;
    }
}
