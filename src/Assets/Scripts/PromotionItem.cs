/// <summary>
/// Pairs an item index with a volume for one promotion entry.
/// </summary>
public class PromotionItem
{
    public int itemIndex;
    public int volume;
}
