// Stand-in for NGUI's UILabel: a label that keeps its text for a run to read.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    [SerializeField]
    string mText = "";

    public string text
    {
        get { return mText; }
        set { mText = value; }
    }
}
