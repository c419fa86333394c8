/*
 * Sprite-name and display-name lookups for the hangar UI: fixed dictionaries for ranks, items and
 * wingman slot icons, plus string builders that join enum names with a rank.
 */
using System.Collections.Generic;

public static class HangarValue
{
    /// <summary>
    /// Covers six ranks; a Rank value not listed makes the indexer throw.
    /// </summary>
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
        // Uses the enum identifiers: ThunderBolt with rank S gives
        // "hangar_aircraft_ThunderBolt_S".
        return "hangar_aircraft_" + aircraftType + "_" + rank;
    }

    /// <summary>
    /// Keyed by item name; the card_ entries map to identical sprite names.
    /// </summary>
    public static readonly Dictionary<string, string> ItemSpriteName = new Dictionary<string, string>
    {
        { "gold", "icon_gold" },
        { "gem", "icon_gem" },
        { "energy", "icon_energy" },
        { "power_up", "icon_power_up" },
        { "life", "icon_life" },
        { "card_BataFD", "card_BataFD" },
        { "card_SkyWraith", "card_SkyWraith" },
        { "card_FuryOfAres", "card_FuryOfAres" },
        { "card_MacBird", "card_MacBird" },
        { "card_TwilightX", "card_TwilightX" },
        { "card_StarBomb", "card_StarBomb" },
        { "card_IceShard", "card_IceShard" },
        { "card_ThunderBolt", "card_ThunderBolt" }
    };

    /// <summary>
    /// Seven wingman types; any other value, such as None, is absent, so use TryGetValue where that
    /// can occur.
    /// </summary>
    public static readonly Dictionary<WingmanTypeEnum, string> WingmanIconWithBorderSpriteName = new Dictionary<WingmanTypeEnum, string>
    {
        { WingmanTypeEnum.GatlingGun, "home_GatlingGun_slot" },
        { WingmanTypeEnum.AutoGatlingGun, "home_AutoGatlingGun_slot" },
        { WingmanTypeEnum.Lazer, "home_Lazer_slot" },
        { WingmanTypeEnum.DoubleGalting, "home_DoubleGalting_slot" },
        { WingmanTypeEnum.HomingMissile, "home_HomingMissile_slot" },
        { WingmanTypeEnum.LightningBlade, "home_LightningBlade_slot" },
        { WingmanTypeEnum.Splasher, "home_Splasher_slot" }
    };

    public static string WingIconSpriteName(WingTypeEnum wingType, Rank rank)
    {
        return "hangar_wing_" + wingType + "_" + rank;
    }

    public static string AircraftNames(AircraftTypeEnum aircraftType)
    {
        // Returns the raw enum identifier, not a localized name; WingmanNames does the same.
        return aircraftType.ToString();
    }

    public static string WingmanNames(WingmanTypeEnum wingmanType)
    {
        return wingmanType.ToString();
    }

    public static string SkillNames(int skill)
    {
        // Builds the I2 localization term from the number, so skill 3 looks up "skill_name_3".
        return I2.Loc.LocalizationManager.GetTranslation("skill_name_" + skill);
    }
}
