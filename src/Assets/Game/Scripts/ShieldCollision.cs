/*
 * Turns off a shield by clearing the isShield flag on the parent CounterBugShieldControl, then
 * hiding this object.
 */
using UnityEngine;

public class ShieldCollision : MonoBehaviour
{
    public void DeActiveShield()
    {
        GetComponentInParent<CounterBugShieldControl>().isShield = false;
        gameObject.SetActive(false);
    }
}
