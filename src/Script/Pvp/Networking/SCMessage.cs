/*
 * Base for incoming messages; NetManager matches GetEvent, fills the fields, then calls OnData.
 */
namespace OSNet
{
    public abstract class SCMessage
    {
        public int status;
        public string message;
        public string localTimeString;

        public abstract string GetEvent();

        public abstract void OnData();
    }
}
