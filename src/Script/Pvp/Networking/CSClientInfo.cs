/*
 * Payload-free message for the client_info event; the empty constructor sets no fields.
 */
namespace Mp.Pvp
{
    public class CSClientInfo : OSNet.CSMessage
    {
        public CSClientInfo()
        {
        }

        public override string GetEvent()
        {
            return "client_info";
        }
    }
}
