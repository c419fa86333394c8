/*
 * Message for the clan_member event, carrying one clan id given to the constructor.
 */
namespace Mp.Pvp
{
    public class CSClanMember : OSNet.CSMessage
    {
        public int clanId;

        public CSClanMember(int clanId)
        {
            this.clanId = clanId;
        }

        public override string GetEvent()
        {
            return "clan_member";
        }
    }
}
