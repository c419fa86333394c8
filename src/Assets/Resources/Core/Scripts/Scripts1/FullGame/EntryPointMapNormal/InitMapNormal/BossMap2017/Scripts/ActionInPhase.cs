/*
 * Inspector record for one boss-phase step: a named event, repeat settings, the delay to the next
 * step, and bullet data.
 */
using System;
using UnityEngine.Events;

[Serializable]
public class ActionInPhase
{
    public string actionName;
    public UnityEvent action;
    public bool isLoop;
    public float timeLoop;
    public float timeNextAction;
    public BulletData[] bulletData;
}
