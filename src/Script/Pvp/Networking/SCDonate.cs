/*
 * Incoming donate result with chat id, medal increment and medal total, dispatched whole under the
 * SCDonate message name.
 */
using com.ootii.Messages;

namespace Mp.Pvp
{
    public class SCDonate : OSNet.SCMessage
    {
        public long chatId;
        public int incrementMedal;
        public int medal;

        public override string GetEvent()
        {
            return "donate";
        }

        public override void OnData()
        {
            MessageDispatcher.SendMessage(this, nameof(EventName.Clan.SCDonate), this, 0);
        }
    }
}
