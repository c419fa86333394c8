/*
 * Payload-free message whose only content is the event name expendsion, spelled as in the class
 * name.
 */
namespace Mp.Pvp
{
    public class CSExpendsion : OSNet.CSMessage
    {
        public override string GetEvent()
        {
            return "expendsion";
        }
    }
}
