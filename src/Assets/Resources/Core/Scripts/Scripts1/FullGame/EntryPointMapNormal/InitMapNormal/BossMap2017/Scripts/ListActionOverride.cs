/*
 * Serializable wrapper that holds an array of ActionInOverride entries for the inspector.
 */
using System;

[Serializable]
public class ListActionOverride
{
    public ActionInOverride[] actionInOverride;
}
