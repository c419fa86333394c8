/*
 * Payload-free message whose only content is the event name coop_pvp_tournament_info.
 */
namespace Mp.Pvp
{
    public class CSCoopPvPTournamentInfo : OSNet.CSMessage
    {
        public override string GetEvent()
        {
            return "coop_pvp_tournament_info";
        }
    }
}
