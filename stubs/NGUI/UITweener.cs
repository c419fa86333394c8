// Stand-in for NGUI's tweeners: TweenAlpha keeps where its fade starts; TweenPosition is placed on widgets.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
}

public class TweenPosition : UITweener
{
}
