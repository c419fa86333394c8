/*
 * Empty outgoing my_friends request; SCMyFriends uses the same event name for the incoming
 * direction.
 */
namespace Mp.Pvp
{
    public class CSMyFriends : OSNet.CSMessage
    {
        public override string GetEvent()
        {
            return "my_friends";
        }
    }
}
