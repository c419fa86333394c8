// Stand-in for NGUI's UI2DSprite: a widget that keeps the Unity sprite it shows.
using UnityEngine;

public class UI2DSprite : UIWidget
{
    public Sprite sprite2D;
}
