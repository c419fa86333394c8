using DG.Tweening;
using UnityEngine;

/// <summary>
/// Restarts its scale and rotation tweens each time the circle is enabled. DeActive branches on
/// isDeActive. When the flag is false, it rewinds and restarts the scale tween. When the flag is
/// true, it clears the flag, stops both tweens, hides the object and calls circleScale.DeActive.
/// </summary>
public class CircleScaleControll : MonoBehaviour
{
    public TweenScale tweenScale;
    public TweenRotation tweenRotation;
    public BossMotherFBrainCircleScale circleScale;
    private Transform tranformCache;
    [HideInInspector]
    public bool isDeActive = false;

    private void OnEnable()
    {
        // The cache is filled here as well as in Start, because OnEnable runs before Start.
        if (tranformCache == null)
        {
            tranformCache = transform;
        }
        tweenScale.enabled = true;
        tweenRotation.enabled = true;
        // Both tweens are rewound so each showing starts from the beginning.
        tweenRotation.ResetToBeginning();
        tweenScale.ResetToBeginning();
    }

    private void Start()
    {
        tranformCache = transform;
    }

    public void DeActive()
    {
        // The scale tween is disabled first in both branches; the false branch turns it straight
        // back on and rewinds it.
        tweenScale.enabled = false;

        Debug.LogError("DeActive");
        if (isDeActive)
        {
            isDeActive = false;
            tweenScale.enabled = false;
            tweenRotation.enabled = false;

            gameObject.transform.localScale = tranformCache.localScale;
            gameObject.transform.rotation = tranformCache.rotation;
            gameObject.SetActive(false);
            circleScale.DeActive();
        }
        else
        {
            tweenScale.enabled = true;
            tweenScale.ResetToBeginning();
        }
    }
}
