/*
 * Incoming mega_tournament carrying an EventInfo; OnData dispatches the whole message under the
 * MegaTournament name.
 */
using com.ootii.Messages;

namespace Mp.Pvp
{
    public class SCMegaTournament : OSNet.SCMessage
    {
        public EventInfo tournament;

        public override string GetEvent()
        {
            return "mega_tournament";
        }

        public override void OnData()
        {
            MessageDispatcher.SendMessage(this, nameof(EventName.Tournament.MegaTournament), this, 0);
        }
    }
}
