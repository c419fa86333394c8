/*
 * On Awake, hides the restore-purchase button and the alternate background, leaving only the
 * normal background visible.
 */
using UnityEngine;

public class IOSRestorePurchaseManager : MonoBehaviour
{
	[SerializeField]
	GameObject btnRestorePurchase, chinaBackground, normalBackground;

	void Awake()
	{
		btnRestorePurchase.SetActive(false);
        chinaBackground.SetActive(false);
		normalBackground.SetActive(true);
	}
}
