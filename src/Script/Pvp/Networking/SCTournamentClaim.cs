/*
 * Relays "clan_tournament_claim", with its chest and reward flag, to TournamentClaim listeners
 * through MessageDispatcher.
 */
using com.ootii.Messages;
using DorleNoGame.Tools;
using UnityEngine;

namespace Mp.Pvp
{
    public class SCTournamentClaim : OSNet.SCMessage
    {
		public Chest chest;
		public bool reward;
        public SCTournamentClaim()
        {
        }

        public override string GetEvent()
        {
            return "clan_tournament_claim";
        }

        public override void OnData()
        {
            MessageDispatcher.SendMessage(this,nameof(EventName.GloryChest.TournamentClaim), this, 0);
        }
    }
}
