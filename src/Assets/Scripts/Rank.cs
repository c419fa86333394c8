public enum Rank
{
    C,
    B,
    A,
    S,
    SS,
    SSS,
    LV7
}
