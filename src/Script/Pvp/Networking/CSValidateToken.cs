/*
 * Outgoing validate_token message that bundles token, code, device id and Facebook id; all four
 * public fields go into its data object in one request.
 */
namespace Mp.Pvp
{
    public class CSValidateToken : OSNet.CSMessage
    {
        public string token;
        public string code;
        public string deviceId;
        public string facebookId;

        public CSValidateToken(string token, string code, string deviceId, string facebookId)
        {
            this.token = token;
            this.code = code;
            this.deviceId = deviceId;
            this.facebookId = facebookId;
        }

        public override string GetEvent()
        {
            return "validate_token";
        }
    }
}
