using System.Collections.Generic;

public static class HangarValue
{
    public static readonly Dictionary<Rank, string> RankSpriteName = new Dictionary<Rank, string>
    {
        { Rank.C, "hangar_rank_C" },
        { Rank.B, "hangar_rank_B" },
        { Rank.A, "hangar_rank_A" },
        { Rank.S, "hangar_rank_S" },
        { Rank.SS, "hangar_rank_SS" },
        { Rank.SSS, "hangar_rank_SSS" }
    };

    public static string AircraftIconSpriteName(AircraftTypeEnum aircraftType, Rank rank)
    {
        return "hangar_aircraft_" + aircraftType + "_" + rank;
    }
}
