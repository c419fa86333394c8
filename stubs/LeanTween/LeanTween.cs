// Stand-in for LeanTween: delayed calls that the frame loop makes once their time has passed (game time, or real time when set to ignore the time scale), and cancelAll.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LTDescr
{
    internal readonly Action callback;
    internal readonly float delay;
    internal float passed;
    internal bool ignoreTimeScale;

    internal LTDescr(float delay, Action callback)
    {
        this.delay = delay;
        this.callback = callback;
    }

    public LTDescr setIgnoreTimeScale(bool useUnScaledTime)
    {
        ignoreTimeScale = useUnScaledTime;
        return this;
    }
}

public class LeanTween
{
    internal static readonly List<LTDescr> descriptors = new List<LTDescr>();

    static LeanTween()
    {
        EngineLoop.Frame += () =>
        {
            foreach (LTDescr descriptor in descriptors.ToArray())
            {
                descriptor.passed += descriptor.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
                if (descriptor.passed >= descriptor.delay && descriptors.Remove(descriptor))
                {
                    descriptor.callback();
                }
            }
        };
        EngineLoop.Resetting += descriptors.Clear;
    }

    public static LTDescr delayedCall(float delayTime, Action callback)
    {
        LTDescr descriptor = new LTDescr(delayTime, callback);
        descriptors.Add(descriptor);
        return descriptor;
    }

    public static void cancelAll()
    {
        descriptors.Clear();
    }
}
