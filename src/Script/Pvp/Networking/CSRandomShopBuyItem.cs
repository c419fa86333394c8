/*
 * Outgoing random_shop_buy_item message; the constructor's itemId becomes the single field of the
 * JSON data.
 */
namespace Mp.Pvp
{
    public class CSRandomShopBuyItem : OSNet.CSMessage
    {
        public int itemId;

        public CSRandomShopBuyItem(int itemId)
        {
            this.itemId = itemId;
        }

        public override string GetEvent()
        {
            return "random_shop_buy_item";
        }
    }
}
