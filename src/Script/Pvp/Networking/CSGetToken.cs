/*
 * Message for the get_token event, carrying a device id and a Facebook id set by the constructor
 * in that order.
 */
namespace Mp.Pvp
{
    public class CSGetToken : OSNet.CSMessage
    {
        public string deviceId;
        public string facebookId;

        public CSGetToken(string deviceId, string facebookId)
        {
            this.deviceId = deviceId;
            this.facebookId = facebookId;
        }

        public override string GetEvent()
        {
            return "get_token";
        }
    }
}
