/*
 * Client message for the app_center_connect event. It carries a token, an id, a user name and a
 * type code, all set once by the constructor, and GetEvent names the event.
 */
namespace Mp.Pvp
{
    public class CSAppCenterConnect : OSNet.CSMessage
    {
        public string token;
        public string appCenterId;
        public string userName;
        public int type;

        public CSAppCenterConnect(string token, string appCenterId, string userName, int type)
        {
            this.token = token;
            this.appCenterId = appCenterId;
            this.userName = userName;
            this.type = type;
        }

        public override string GetEvent()
        {
            return "app_center_connect";
        }
    }
}
