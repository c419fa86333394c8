// Stand-in for NGUI's EventDelegate: a method of a target script, called by name, as the inspector sets it.
using System;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
    [SerializeField]
    MonoBehaviour mTarget;

    [SerializeField]
    string mMethodName;

    public EventDelegate()
    {
    }

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        mTarget = target;
        mMethodName = methodName;
    }

    public void Execute()
    {
        mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(mTarget, null);
    }
}
