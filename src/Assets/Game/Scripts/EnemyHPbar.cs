/*
 * Scales the fill's x by current over max HP, clamped to 0..1. For example, 30/120 gives 0.25, and
 * negative HP gives 0.
 */
using UnityEngine;

public class EnemyHPbar : MonoBehaviour
{
    [SerializeField] private Transform hpFill;

    public void ChangeHPBar(int currentHP, int maxHP)
    {
        hpFill.localScale = new Vector3(Mathf.Clamp01((float)currentHP / maxHP), 1f, 1f);
    }
}
