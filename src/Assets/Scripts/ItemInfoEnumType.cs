/// <summary>
/// Names five item kinds: gold, gem, energy, power-up and life.
/// </summary>
public enum ItemInfoEnumType
{
    gold,
    gem,
    energy,
    power_up,
    life
}
