/// <summary>
/// Player kinds by game mode: campaign or 2v2 PvP.
/// </summary>
public enum TypePlayerByModeEnum
{
    CampaignPlayer,
    PvP2v2Player
}
