/// <summary>
/// Shop panel names; each ToString result must match a panel GameObject name.
/// </summary>
public enum TypePanelShowInShop
{
    IapGold,
    IapGem,
    Upgrade
}
