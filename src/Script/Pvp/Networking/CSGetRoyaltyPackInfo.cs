/*
 * Message for the royalty_pack_info event, carrying one integer type set by the constructor.
 */
namespace Mp.Pvp
{
    public class CSGetRoyaltyPackInfo : OSNet.CSMessage
    {
        public int type;

        public CSGetRoyaltyPackInfo(int type)
        {
            this.type = type;
        }

        public override string GetEvent()
        {
            return "royalty_pack_info";
        }
    }
}
