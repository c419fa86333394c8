/*
 * Message with no payload; its only content is the event name can_play_pvp.
 */
namespace Mp.Pvp
{
    public class CSCanPlayPVP : OSNet.CSMessage
    {
        public override string GetEvent()
        {
            return "can_play_pvp";
        }
    }
}
