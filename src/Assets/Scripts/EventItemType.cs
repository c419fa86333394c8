/// <summary>
/// Event item kinds; Candy is the only value.
/// </summary>
public enum EventItemType
{
    Candy
}
