// Stand-in for NGUI's NGUIText: the text alignments a label is set to.
public static class NGUIText
{
    public enum Alignment
    {
        Left,
        Right
    }
}
