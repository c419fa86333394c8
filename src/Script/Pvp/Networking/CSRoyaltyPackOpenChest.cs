/*
 * Fieldless outgoing message identified only by its royalty_pack_open_chest event name.
 */
namespace Mp.Pvp
{
    public class CSRoyaltyPackOpenChest : OSNet.CSMessage
    {
        public override string GetEvent()
        {
            return "royalty_pack_open_chest";
        }
    }
}
