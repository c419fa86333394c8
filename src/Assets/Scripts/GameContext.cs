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

    public static ModeGamePlay modeGamePlay;
    public static LevelCampaignMode levelCampaignMode;
    public static TypeOpenPopupFromTry typeOpenPopupFromTry;
    public static TypeTryWingman typeTryWingman;
}
