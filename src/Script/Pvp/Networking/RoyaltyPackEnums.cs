/*
 * Enums for royalty pack category and status and for PvP error; each defines one value.
 */
namespace DPUtils
{
    public enum eRoyaltyPackCategory
    {
        NORMAL = 1
    }

    public enum eRoyaltyPackStatus
    {
        KICHHOAT = 0
    }

    public enum ePvp_Error
    {
        OK = 0
    }
}
