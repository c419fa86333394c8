// Stand-in for LeanTween: the running tweens, and cancelAll.
using System.Collections.Generic;

public class LTDescr
{
}

public class LeanTween
{
    internal static readonly List<LTDescr> descriptors = new List<LTDescr>();

    public static void cancelAll()
    {
        descriptors.Clear();
    }
}
