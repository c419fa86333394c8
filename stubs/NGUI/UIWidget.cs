// Stand-in for NGUI's UIWidget: the color, alpha, size and pivot that a widget keeps for a run to read.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot
    {
        TopLeft,
        TopRight,
        Center
    }

    public int width = 100;
    public int height = 20;
    public Pivot pivot = Pivot.Center;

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
