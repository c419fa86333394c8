// Stand-in for NGUI's UIWidget: the color and alpha that a widget keeps for a run to read.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    [SerializeField]
    Color mColor = Color.white;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public float alpha
    {
        get { return mColor.a; }
        set { mColor.a = value; }
    }
}
