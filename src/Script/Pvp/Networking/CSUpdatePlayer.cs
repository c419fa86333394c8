/*
 * Outgoing update_player message pairing a name with a data string; PvpUtil.SendUpdatePlayer fills
 * data with a JSON-serialized profile.
 */
namespace Mp.Pvp
{
    public class CSUpdatePlayer : OSNet.CSMessage
    {
        public string name;
        public string data;

        public CSUpdatePlayer(string name, string data)
        {
            this.name = name;
            this.data = data;
        }

        public override string GetEvent()
        {
            return "update_player";
        }
    }
}
