/// <summary>
/// The two resource kinds, gold and gem.
/// </summary>
public enum ResourceType
{
    Gold,
    Gem
}
