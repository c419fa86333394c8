/*
 * Message for the coop_pvp_invite event. It carries a code, an aircraft number and a bet, all set
 * by the constructor in that order.
 */
namespace Mp.Pvp
{
    public class CSCoopPvPInvite : OSNet.CSMessage
    {
        public string code;
        public int aircraft;
        public int bet;

        public CSCoopPvPInvite(string code, int aircraft, int bet)
        {
            this.code = code;
            this.aircraft = aircraft;
            this.bet = bet;
        }

        public override string GetEvent()
        {
            return "coop_pvp_invite";
        }
    }
}
