/// <summary>
/// Royalty pack state: a status number and a golden-chest flag.
/// </summary>
public class RoyaltyPackData
{
    public int status;
    public bool goldenChest;
}
