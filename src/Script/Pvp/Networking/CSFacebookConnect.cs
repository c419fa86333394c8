/*
 * Message for the facebook_connect event. It carries an access token, a Facebook id, a Facebook
 * name and a type code, all set by the constructor in parameter order.
 */
namespace Mp.Pvp
{
    public class CSFacebookConnect : OSNet.CSMessage
    {
        public string accessToken;
        public string facebookId;
        public string facebookName;
        public int type;

        public CSFacebookConnect(string accessToken, string facebookId, string facebookName, int type)
        {
            this.accessToken = accessToken;
            this.facebookId = facebookId;
            this.facebookName = facebookName;
            this.type = type;
        }

        public override string GetEvent()
        {
            return "facebook_connect";
        }
    }
}
