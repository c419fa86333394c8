/*
 * Message for the facebook_friends event. The friends travel as one string, so any joining of
 * several friends happens before the constructor is called.
 */
namespace Mp.Pvp
{
    public class CSFacebookFriends : OSNet.CSMessage
    {
        public string friends;

        public CSFacebookFriends(string friends)
        {
            this.friends = friends;
        }

        public override string GetEvent()
        {
            return "facebook_friends";
        }
    }
}
