/*
 * Animates a popup into place each time it is shown, either scaling it up from zero or sliding it
 * in from a screen edge, as effectType selects. PlayTween first snaps the object, or each list
 * item, to its start state, and one frame later starts a DOTween tween toward the original scale
 * or toward local zero. The tween uses the curve for easing and ignores time scale. The first play
 * comes from Start, later enables replay it, and disabling cancels a pending delayed start.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using Sirenix.OdinInspector;

public class EffectOpenPopup : MonoBehaviour
{
    /// <summary>
    /// ShowIf hides this field and betweenTime in the Inspector unless effectType is
    /// MoveListItemLeft.
    /// </summary>
    [SerializeField]
    [ShowIf("IsMoveListItem")]
    private GameObject[] listItems;
    [SerializeField]
    [ShowIf("IsMoveListItem")]
    private float betweenTime = 0.05f;
    public float actionTime = 0.36f;
    [SerializeField]
    private AnimationCurve curve;
    public EffectType effectType;

    /// <summary>
    /// Captured in Awake before any tween touches it, because the Scale effect resets the scale to
    /// zero and tweens back to this value.
    /// </summary>
    private Vector3 orginalScale;
    /// <summary>
    /// Stops OnEnable from playing a second tween on first activation, since OnEnable runs before
    /// Start, which also plays it.
    /// </summary>
    private bool isStarted;

    public enum EffectType
    {
        Scale,
        MoveUp,
        MoveLeft,
        MoveListItemLeft,
        MoveRight
    }

    bool IsMoveListItem()
    {
        return effectType == EffectType.MoveListItemLeft;
    }

    void Awake()
    {
        orginalScale = transform.localScale;
    }

    void Start()
    {
        PlayTween();
        isStarted = true;
    }

    void OnEnable()
    {
        if (isStarted)
            PlayTween();
    }

    void OnDisable()
    {
        // Cancels only the one-frame wait coroutines; a DOTween tween that has already started
        // keeps running.
        StopAllCoroutines();
    }

    void PlayTween()
    {
        ResetStateBeforeTween();

        switch (effectType)
        {
            case EffectType.Scale:  //zoom in
                StartCoroutine(WaitForPlayTween(() => { DoScale(); }));
                break;
            case EffectType.MoveUp:
                StartCoroutine(WaitForPlayTween(() => { DoMoveUp(); }));
                break;
            case EffectType.MoveLeft:
                StartCoroutine(WaitForPlayTween(() => { DoMoveLeft(); }));
                break;
            case EffectType.MoveListItemLeft:
                StartCoroutine(WaitForPlayTween(() => { DoMoveListItemLeft(); }));
                break;
            case EffectType.MoveRight:
                StartCoroutine(WaitForPlayTween(() => { DoMoveRight(); }));
                break;
            default:
                break;
        }
    }

    IEnumerator WaitForPlayTween(System.Action action)
    {
        // The object spends one frame at its reset state before the tween begins.
        yield return null;
        action();
    }

    void ResetStateBeforeTween()
    {
        switch (effectType)
        {
            case EffectType.Scale:
                transform.localScale = Vector3.zero;
                break;
            case EffectType.MoveUp:
                // Screen size in pixels is used as the local offset, so a 1080-pixel-high screen
                // starts MoveUp at local y -1080. z is also forced to zero.
                transform.localPosition = new Vector3(transform.localPosition.x, -Screen.height, 0f);
                break;
            case EffectType.MoveLeft:
                transform.localPosition = new Vector3(-Screen.width, transform.localPosition.y, 0f);
                break;
            case EffectType.MoveListItemLeft:
                for (int i = 0; i < listItems.Length; ++i)
                {
                    listItems[i].transform.localPosition = new Vector3(-Screen.width, listItems[i].transform.localPosition.y, 0f);
                }
                break;
            case EffectType.MoveRight:
                transform.localPosition = new Vector3(Screen.width, transform.localPosition.y, 0f);
                break;
            default:
                break;
        }
    }

    void DoScale()
    {
        transform.DOScale(orginalScale, actionTime).SetEase(curve).SetUpdate(true);
    }

    void DoMoveLeft()
    {
        transform.DOLocalMove(new Vector3(0, transform.localPosition.y, 0), actionTime, true).SetEase(curve).SetUpdate(true);
    }

    void DoMoveUp()
    {
        transform.DOLocalMove(new Vector3(transform.localPosition.x, 0f, 0f), actionTime, true).SetEase(curve).SetUpdate(true);
    }

    void DoMoveRight()
    {
        // Same target as MoveLeft; only the starting side set in ResetStateBeforeTween differs.
        transform.DOLocalMove(new Vector3(0, transform.localPosition.y, 0), actionTime, true).SetEase(curve).SetUpdate(true);
    }

    void DoMoveListItemLeft()
    {
        for (int i = 0; i < listItems.Length; ++i)
        {
            // Inactive items are not tweened and stay at their offscreen reset position. Item i is
            // delayed by i*betweenTime, so 0.05 gives 0, 0.05 and 0.1 seconds.
            if (listItems[i].activeSelf)
                listItems[i].transform.DOLocalMoveX(0, actionTime, true).SetEase(curve).SetDelay(i * betweenTime).SetUpdate(true);
        }
    }


    #region DEVELOPMENT_METHOD
    /// <summary>
    /// Odin Inspector button for replaying the effect from the editor.
    /// </summary>
    [Button(ButtonSizes.Small)]
    public void DoEffect()
    {
        PlayTween();
    }
    #endregion
}
