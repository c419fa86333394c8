/*
 * Fieldless outgoing message, so only the event name open_lucky_box_gold_x10 carries meaning.
 */
namespace Mp.Pvp
{
    public class CSOpenLuckyBoxGoldX10 : OSNet.CSMessage
    {
        public override string GetEvent()
        {
            return "open_lucky_box_gold_x10";
        }
    }
}
