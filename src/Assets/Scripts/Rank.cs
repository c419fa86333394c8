/// <summary>
/// Grades run from C at 1 up through SSS, then LV7 at 7.
/// </summary>
public enum Rank
{
    C = 1,
    B,
    A,
    S,
    SS,
    SSS,
    LV7
}
