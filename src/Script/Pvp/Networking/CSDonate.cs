/*
 * Message for the donate event, carrying one chat id of the same long type as Chat.id.
 */
namespace Mp.Pvp
{
    public class CSDonate : OSNet.CSMessage
    {
        public long chatId;

        public CSDonate(long chatId)
        {
            this.chatId = chatId;
        }

        public override string GetEvent()
        {
            return "donate";
        }
    }
}
