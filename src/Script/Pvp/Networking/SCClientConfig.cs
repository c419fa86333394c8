/*
 * Incoming client_config: it stores itself in CachePvp.sCClientConfig and copies three fields into
 * CachePvp, so countCanQuit and turnOnPurchaseOneTime are reachable only through the stored
 * object.
 */
namespace Mp.Pvp
{
    public class SCClientConfig : OSNet.SCMessage
    {
        public int canPlayPvp;
        public int requireLevelPlayPvp;
        public int requireLevelPlay2v2;
        public int countCanQuit;
        public int turnOnPurchaseOneTime;

        public override string GetEvent()
        {
            return "client_config";
        }

        public override void OnData()
        {
            CachePvp.sCClientConfig = this;
            CachePvp.CanPlayPvp = canPlayPvp;
            CachePvp.RequireLevelPlayPvp = requireLevelPlayPvp;
            CachePvp.RequireLevelPlay2v2 = requireLevelPlay2v2;
        }
    }
}
