/*
 * Payload-free message whose only content is the event name mega_tournament.
 */
namespace Mp.Pvp
{
    public class CSMegaTournament : OSNet.CSMessage
    {
        public override string GetEvent()
        {
            return "mega_tournament";
        }
    }
}
