// Stand-in for NGUI's UISprite: a sprite widget that keeps its sprite name and fill amount for a run to read; MakePixelPerfect sets its scale back to one.
using UnityEngine;

public class UISprite : UIWidget
{
    [SerializeField]
    string mSpriteName = "";

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }

    public float fillAmount { get; set; } = 1f;

    public void MakePixelPerfect()
    {
        transform.localScale = Vector3.one;
    }
}
