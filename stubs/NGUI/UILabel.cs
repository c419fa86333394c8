// Stand-in for NGUI's UILabel: a label widget that keeps its text for a run to read.
using UnityEngine;

public class UILabel : UIWidget
{
    [SerializeField]
    string mText = "";

    public string text
    {
        get { return mText; }
        set { mText = value; }
    }
}
