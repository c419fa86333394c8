/*
 * Incoming version_config flags for PvP, 2v2 and tournament availability; OnData only stores the
 * message in CachePvp.sCVersionConfig and dispatches nothing.
 */
namespace Mp.Pvp
{
    public class SCVersionConfig : OSNet.SCMessage
    {
        public bool canPVP;
        public bool isMaintainPVP;
        public bool canPVP2v2;
        public bool isMaintainPVP2v2;
        public bool canTournament;
        public bool isMaintainTournament;

        public override string GetEvent()
        {
            return "version_config";
        }

        public override void OnData()
        {
            CachePvp.sCVersionConfig = this;
        }
    }
}
