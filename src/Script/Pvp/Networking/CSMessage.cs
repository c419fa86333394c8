/*
 * Base for outgoing messages: Send hands each one to NetManager, which serializes its public
 * fields.
 */
namespace OSNet
{
    public abstract class CSMessage
    {
        public abstract string GetEvent();

        public void Send(bool waitLogin = true)
        {
            NetManager.Instance.Send(this, waitLogin);
        }
    }
}
