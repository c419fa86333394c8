// Stand-in for NGUI's UILabel: a label widget that keeps its text, alignment and font size for a run to read.
using UnityEngine;

public class UILabel : UIWidget
{
    public NGUIText.Alignment alignment;
    public int fontSize = 20;

    [SerializeField]
    string mText = "";

    public string text
    {
        get { return mText; }
        set { mText = value; }
    }
}
