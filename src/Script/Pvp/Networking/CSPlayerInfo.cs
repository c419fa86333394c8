/*
 * Outgoing player_info request; the code string is its only data field.
 */
namespace Mp.Pvp
{
    public class CSPlayerInfo : OSNet.CSMessage
    {
        public string code;

        public CSPlayerInfo(string code)
        {
            this.code = code;
        }

        public override string GetEvent()
        {
            return "player_info";
        }
    }
}
