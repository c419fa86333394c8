/*
 * Outgoing notify_click message whose id and click fields become its JSON data payload.
 */
namespace Mp.Pvp
{
    public class CSNotifyClick : OSNet.CSMessage
    {
        public long id;
        public int click;

        public CSNotifyClick(long id, int click)
        {
            this.id = id;
            this.click = click;
        }

        public override string GetEvent()
        {
            return "notify_click";
        }
    }
}
