/*
 * Stores info in CachePvp before dispatching CoopPvPTournamentInfo, so listeners reading the cache
 * already see the new values.
 */
using com.ootii.Messages;

namespace Mp.Pvp
{
    public class SCCoopPvPTournamentInfo : OSNet.SCMessage
    {
        public CoopPvPTournamentInfo info;

        public override string GetEvent()
        {
            return "coop_pvp_tournament_info";
        }

        public override void OnData()
        {
            CachePvp.coopPvPTournamentInfo = info;
            MessageDispatcher.SendMessage(this, nameof(EventName.PVP.CoopPvPTournamentInfo), this, 0);
        }
    }
}
