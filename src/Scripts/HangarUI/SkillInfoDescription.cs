/*
 * Builds the localized skill description shown for an aircraft, wingman or wing at a given rank.
 * Each public method reads the item's sheet row by its enum value. It packs that row's six
 * per-rank skill ids and values into two arrays ordered C, B, A, S, SS, SSS. Description then
 * picks the entry for the rank, looks up the text for that skill id and puts the value in place of
 * its %{value} marker.
 */
using I2.Loc;

public static class SkillInfoDescription
{
    public static string GetAircraftSkillDes(AircraftTypeEnum aircraftType, Rank rank)
    {
        AircraftSheet sheet = AircraftSheet.Get((int)aircraftType);
        return Description(rank, new[] { sheet.skill_rank_c, sheet.skill_rank_b, sheet.skill_rank_a, sheet.skill_rank_s, sheet.skill_rank_ss, sheet.skill_rank_sss },
            new[] { sheet.activevalue_rank_c, sheet.activevalue_rank_b, sheet.activevalue_rank_a, sheet.activevalue_rank_s, sheet.activevalue_rank_ss, sheet.activevalue_rank_sss });
    }

    public static string GetWingmanSkillDes(WingmanTypeEnum wingmanType, Rank rank)
    {
        WingmanSheet sheet = WingmanSheet.Get((int)wingmanType);
        return Description(rank, new[] { sheet.skill_rank_c, sheet.skill_rank_b, sheet.skill_rank_a, sheet.skill_rank_s, sheet.skill_rank_ss, sheet.skill_rank_sss },
            new[] { sheet.activevalue_rank_c, sheet.activevalue_rank_b, sheet.activevalue_rank_a, sheet.activevalue_rank_s, sheet.activevalue_rank_ss, sheet.activevalue_rank_sss });
    }

    public static string GetWingSkillDes(WingTypeEnum wingType, Rank rank)
    {
        WingSheet sheet = WingSheet.Get((int)wingType);
        return Description(rank, new[] { sheet.skill_rank_c, sheet.skill_rank_b, sheet.skill_rank_a, sheet.skill_rank_s, sheet.skill_rank_ss, sheet.skill_rank_sss },
            new[] { sheet.activevalue_rank_c, sheet.activevalue_rank_b, sheet.activevalue_rank_a, sheet.activevalue_rank_s, sheet.activevalue_rank_ss, sheet.activevalue_rank_sss });
    }

    static string Description(Rank rank, int[] skills, int[] values)
    {
        // The index is the rank's distance from Rank.C, so the arrays must list ranks in the
        // enum's order from C upward. For example, if A is two above C, index 2 picks skill_rank_a
        // and activevalue_rank_a. A rank below C, or more than five above it, falls outside the
        // six entries and throws IndexOutOfRangeException.
        int index = (int)rank - (int)Rank.C;
        return LocalizationManager.GetTranslation("skill_des_" + skills[index]).Replace("%{value}", values[index].ToString());
    }
}
