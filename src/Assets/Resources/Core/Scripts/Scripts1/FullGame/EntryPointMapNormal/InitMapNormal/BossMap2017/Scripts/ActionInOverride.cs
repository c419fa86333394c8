/*
 * Inspector record that pairs a named UnityEvent with a delay before the next action.
 */
using System;
using UnityEngine.Events;

[Serializable]
public class ActionInOverride
{
    public string actionOverrideName;
    public UnityEvent action;
    public float timeNextAction;
}
