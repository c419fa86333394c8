/*
 * The static flag mirrors whether this panel is currently enabled.
 */
using UnityEngine;

public class ThirtyDaysRewardPanel : MonoBehaviour
{
    public static bool isShowed;

    void OnEnable()
    {
        isShowed = true;
    }

    void OnDisable()
    {
        isShowed = false;
    }
}
