/*
 * Message for the home_ok event, carrying one integer version set by the constructor.
 */
namespace Mp.Pvp
{
    public class CSHomeOK : OSNet.CSMessage
    {
        public int version;

        public CSHomeOK(int version)
        {
            this.version = version;
        }

        public override string GetEvent()
        {
            return "home_ok";
        }
    }
}
