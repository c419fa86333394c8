/*
 * Controls a rotating group of four satellite objects. Two appear three seconds after the object
 * is enabled, and the other two only when AddVeTinhPhare2 is called. ChangeDurationRotation
 * switches the rotation tween to the fast duration and shows its effects. After timneRotationFast
 * seconds it restores the normal duration. Disabling hides all four and resets speed and effects,
 * so each enable starts again from the two-satellite state.
 */
using DG.Tweening;
using ZenveZa;
using UnityEngine;

public class BossMotherFBrainVeTinhTo : MonoBehaviour
{
    public BossMotherFBrainClanWarAction bossActionObj;
    public TweenRotation tweenRotation;
    public GameObject objVetinh1;
    public GameObject objVetinh2;
    public GameObject objVetinh3;
    public GameObject objVetinh4;
    public GameObject[] fxRotationFastList;
    public BossMotherFBrainVeTinhToMainGun[] listVeTinhTo;
    /// <summary>
    /// A shorter tween duration turns faster: 4 instead of 8 halves the time of each rotation
    /// cycle.
    /// </summary>
    public float intDurationNormal = 8f;
    public float intDurationFast = 4f;
    public float timneRotationFast = 2f;

    private void OnEnable()
    {
        ShowVeTinhStart();
    }

    private void OnDisable()
    {
        objVetinh1.SetActive(false);
        objVetinh2.SetActive(false);
        objVetinh3.SetActive(false);
        objVetinh4.SetActive(false);

        tweenRotation.duration = intDurationNormal;
        foreach (GameObject fx in fxRotationFastList)
        {
            fx.SetActive(false);
        }
    }

    private void ShowVeTinhStart()
    {
        // The three-second delay runs on every enable, not only the first.
        this.Delay(3, () =>
        {
            objVetinh1.SetActive(true);
            objVetinh2.SetActive(true);
        });
    }

    public void AddVeTinhPhare2()
    {
        objVetinh3.SetActive(true);
        objVetinh4.SetActive(true);
    }

    /// <summary>
    /// Overlapping calls each schedule their own restore, so the first delay to expire returns the
    /// rotation to normal speed.
    /// </summary>
    public void ChangeDurationRotation()
    {
        tweenRotation.duration = intDurationFast;
        foreach (GameObject fx in fxRotationFastList)
        {
            fx.SetActive(true);
        }
        this.Delay(timneRotationFast, () =>
        {
            tweenRotation.duration = intDurationNormal;
            foreach (GameObject fx in fxRotationFastList)
            {
                fx.SetActive(false);
            }
        });
    }
}
