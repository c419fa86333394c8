// Stand-in for NGUI's tweeners: each enabled tweener moves its value from its start to its end over its duration with the frame loop, then starts again (Loop) or disables itself and calls its onFinished list (Once); ResetToBeginning starts it again, and Play or PlayForward sets it going.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style
    {
        Once,
        Loop
    }

    public Style style;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    float factor;

    public void PlayForward()
    {
        Play(true);
    }

    public void Play(bool forward)
    {
        enabled = true;
    }

    public void ResetToBeginning()
    {
        factor = 0f;
        Sample(0f);
    }

    void Update()
    {
        factor = duration > 0f ? Math.Min(1f, factor + Time.deltaTime / duration) : 1f;
        Sample(factor);
        if (factor < 1f)
        {
            return;
        }
        if (style == Style.Loop)
        {
            factor = 0f;
            return;
        }
        enabled = false;
        foreach (EventDelegate eventDelegate in onFinished.ToArray())
        {
            eventDelegate.Execute();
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
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null)
        {
            widget.alpha = from + (to - from) * factor;
        }
    }
}

public class TweenPosition : UITweener
{
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void Sample(float factor)
    {
        transform.localScale = Vector3.Lerp(from, to, factor);
    }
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
