/*
 * Keeps process-wide game state in static fields and enums, plus two helpers. FormatNumber renders
 * an int with comma grouping that does not depend on the device locale. AddGiftToPlayer records
 * the reward for a popup and adds it to the matching stored total in CacheGame. Any other item
 * name goes to an aircraft's card count instead.
 */
using System.Globalization;

public static class GameContext
{
    public enum ModeGamePlay
    {
        None,
        Normal,
        Story,
        CampainMode,
        TryPlane,
        EndLess,
        Events,
        BaseZone,
        pvp,
        PVP2vs2,
        Tournament
    }

    public enum LevelCampaignMode
    {
        Normal,
        Extra
    }

    public enum TypeOpenPopupFromTry
    {
        Aircraft,
        Wingman,
        Wing
    }

    public enum TypeTryWingman
    {
        Left,
        Right
    }

    public enum TypeShowBarFromScene
    {
        Home
    }

    public enum TypeLoadPopupSelectEvent
    {
        NotShow,
        FromHome
    }

    public enum TypeOpenSceneFromTry
    {
        NotShow,
        Home,
        Tournament
    }

    public enum EventType
    {
        Accumulated,
        StandAlone
    }

    public static ModeGamePlay modeGamePlay;
    public static LevelCampaignMode levelCampaignMode;
    public static TypeOpenPopupFromTry typeOpenPopupFromTry;
    public static TypeTryWingman typeTryWingman;
    public static bool isInGameCampaign;
    public static bool readyClickShowPopup;
    /// <summary>
    /// These two popup flags start true. Every other field starts at its type's default, such as
    /// None for modeGamePlay and null for the strings.
    /// </summary>
    public static bool showPopupDailyLogin = true;
    public static bool showPopupNotifiFinishEvent = true;
    public static bool serverSaleVipPack;
    public static TypeShowBarFromScene typeShowBarFromScene;
    public static TypeLoadPopupSelectEvent typeLoadPopupSelectEvent;
    public static TypeOpenSceneFromTry typeOpenSceneFromTry;
    public static EventType eventType;
    public static string typeItemPopupItemReward;
    public static int numItemPopupItemReward;

    public static string FormatNumber(int number)
    {
        // Invariant N0 gives no decimals and comma groups: 1234567 becomes 1,234,567, and -5000
        // becomes -5,000.
        return number.ToString("N0", CultureInfo.InvariantCulture);
    }

    public static void AddGiftToPlayer(string itemName, int quantity, bool useConvert, string where, string detail)
    {
        // The popup fields are set before the switch, so they are updated even if the card branch
        // later throws.
        typeItemPopupItemReward = itemName;
        numItemPopupItemReward = quantity;
        // Each known name reads the current total and writes it back increased by quantity; a
        // negative quantity lowers it.
        switch (itemName)
        {
            case "gold":
                CacheGame.SetTotalCoin(CacheGame.GetTotalCoin() + quantity);
                break;
            case "gem":
                CacheGame.SetTotalGem(CacheGame.GetTotalGem() + quantity);
                break;
            case "energy":
                CacheGame.SetTotalEnergy(CacheGame.GetTotalEnergy() + quantity);
                break;
            case "power_up":
                CacheGame.SetTotalItemPowerUp(CacheGame.GetTotalItemPowerUp() + quantity);
                break;
            case "life":
                CacheGame.SetTotalItemLife(CacheGame.GetTotalItemLife() + quantity);
                break;
            default:
                // Drops the first five characters without checking them and parses the rest as an
                // aircraft name or number, so card_StarBomb and card_8 both give StarBomb. A name
                // shorter than five characters throws, and so does an unknown non-numeric
                // remainder.
                AircraftTypeEnum aircraftType = (AircraftTypeEnum)System.Enum.Parse(typeof(AircraftTypeEnum), itemName.Substring("card_".Length));
                ZaltebexCacheGame.SetSpaceShipCards(aircraftType, ZaltebexCacheGame.GetSpaceShipCards(aircraftType) + quantity, where, detail, aircraftType.ToString());
                break;
        }
    }
}
