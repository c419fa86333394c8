/*
 * Inspector record for one boss phase: how long it lasts, its ordered steps, and an override list.
 */
using System;

[Serializable]
public class PhaseDataChangeTime
{
    public float timeInPhase;
    public ActionInPhase[] listActionInPhase;
    public ListActionOverride listActionOverride;
}
