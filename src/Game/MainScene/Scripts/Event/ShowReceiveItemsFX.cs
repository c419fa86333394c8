/*
 * Plays a reward effect that shows "+amount" on a fading, moving label with particles, and hides
 * itself when the OnDisableShowReceiveItemFX message is sent.
 */
using UnityEngine;
using com.ootii.Messages;

public class ShowReceiveItemsFX : MonoBehaviour {

    [SerializeField]
    private ParticleSystem particlesFX;
    [SerializeField]
    private TweenAlpha tweenAlphaText;
    [SerializeField]
    private TweenPosition tweenPositionText;
    [SerializeField]
    private UILabel amountText;
    [SerializeField]
    private GameObject objectDisableCallback;

    void Start ()
    {
        // Registered in Start rather than OnEnable, so the listener stays while the object is
        // inactive. Start only runs once the object has first been active.
        MessageDispatcher.AddListener("OnDisableShowReceiveItemFX", OnDisableShowReceiveItemFX);
    }

    void OnDestroy()
    {
        MessageDispatcher.RemoveListener("OnDisableShowReceiveItemFX", OnDisableShowReceiveItemFX);
    }

    private void OnDisableShowReceiveItemFX(IMessage msg)
    {
        gameObject.SetActive(false);
    }

	public void PlayFX(int amount)
    {
        amountText.text = '+' + amount.ToString();
        gameObject.SetActive(true);
        // Both tweens are rewound before playing, so a repeated call restarts the animation from
        // its beginning.
        tweenAlphaText.ResetToBeginning();
        tweenPositionText.ResetToBeginning();
        tweenAlphaText.PlayForward();
        tweenPositionText.PlayForward();
        particlesFX.Play();
    }
}
