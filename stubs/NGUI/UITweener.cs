// Stand-in for NGUI's tweeners: each enabled tweener moves its value from its start to its end over its duration with the frame loop, then disables itself; ResetToBeginning starts it again.
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;

    float factor;

    public void ResetToBeginning()
    {
        factor = 0f;
        Sample(0f);
    }

    void Update()
    {
        factor = duration > 0f ? Math.Min(1f, factor + Time.deltaTime / duration) : 1f;
        Sample(factor);
        if (factor >= 1f)
        {
            enabled = false;
        }
    }

    protected virtual void Sample(float factor)
    {
    }
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    protected override void Sample(float factor)
    {
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        if (spriteRenderer != null)
        {
            Color color = spriteRenderer.color;
            color.a = from + (to - from) * factor;
            spriteRenderer.color = color;
        }
    }
}

public class TweenPosition : UITweener
{
}

public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Sample(float factor)
    {
        transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, factor));
    }
}
