/*
 * Runs the chest-opening reward popup. A Show method records whether one item or a list is shown
 * and which currency chest opened, hides every child and replays the fade tween. OnFadeInSuccessed
 * then plays the gold or gem chest effect and, after a fixed delay, a coroutine reveals the
 * matching item container. Confirming hides the panel and clears PopupLuckyBox.isClickBtnOpenBox
 * so another chest can be opened.
 */
using System.Collections;
using TCore;
using UnityEngine;

public class PanelReward : MonoBehaviour
{
	[SerializeField]
	private UISprite sFade;

	[SerializeField]
	private GameObject insideObjects;

	[SerializeField]
	private GameObject listItemObject;

	[SerializeField]
	private GameObject itemObject;

	[SerializeField]
	private TweenAlpha tweenAlpha;

	[SerializeField]
	private ParticleSystem openGoldChestFX;

	[SerializeField]
	private ParticleSystem openGemChestFX;

	[SerializeField]
	private ShowReceiveItemsFX showReceiveItemsFx;

	private bool isOneReward;

	private ResourceType resourceType;

	private IEnumerator coWaitForShowItem;

	/// <summary>
	/// This also deactivates the panel itself; each Show method reactivates it after restarting the
	/// tween.
	/// </summary>
	private void ResetUI()
	{
		base.gameObject.SetActive(false);
		insideObjects.SetActive(false);
		listItemObject.SetActive(false);
		itemObject.gameObject.SetActive(false);
		openGoldChestFX.transform.parent.gameObject.SetActive(false);
		openGemChestFX.transform.parent.gameObject.SetActive(false);
		sFade.alpha = 0f;
	}

	public void ShowPopupOneReward(ResourceType resourceType)
	{
		this.resourceType = resourceType;
		isOneReward = true;
		ResetUI();
		tweenAlpha.enabled = true;
		// The tween is rewound before activation, and ResetUI has already set the fade sprite's
		// alpha to 0.
		tweenAlpha.ResetToBeginning();
		base.gameObject.SetActive(value: true);
	}

	public void ShowPopupListReward(ResourceType resourceType)
	{
		this.resourceType = resourceType;
		isOneReward = false;
		ResetUI();
		tweenAlpha.enabled = true;
		tweenAlpha.ResetToBeginning();
		base.gameObject.SetActive(value: true);
	}

	public void OnFadeInSuccessed()
	{
		// Any resource type other than Gold takes the gem chest branch; both branches wait 2.1 s
		// before revealing items.
		if (resourceType == ResourceType.Gold)
		{
			coWaitForShowItem = CoWaitForShowItem(2.1f);
			openGoldChestFX.transform.parent.gameObject.SetActive(value: true);
			openGoldChestFX.Play();
			// Layer -1 with normalized time 0 restarts the shake animation from its first frame
			// even if it has played before.
			openGoldChestFX.transform.parent.GetComponent<Animator>().Play("Open_Box_Shake", -1, 0f);
		}
		else
		{
			coWaitForShowItem = CoWaitForShowItem(2.1f);
			openGemChestFX.transform.parent.gameObject.SetActive(value: true);
			openGemChestFX.Play();
			openGemChestFX.transform.parent.GetComponent<Animator>().Play("Open_Box_Shake", -1, 0f);
		}
		StartCoroutine(coWaitForShowItem);
	}

	public void OnClickBtnConfirm()
	{
		SoundManager.PlayClickButton();
		ZaltebexCacheGame.UpdateIsInEvent("Summer_Holiday_2019");
		if (ZaltebexCacheGame.IsInEvent("Summer_Holiday_2019"))
		{
		}
		ZenveZa.Singleton<PanelCoinGem>.Instance.AddCoinTop(0, "unknown", "unknown");
		ZenveZa.Singleton<PanelCoinGem>.Instance.AddGemTop(0, "unknown", "unknown");
		// Clearing the shared flag lets PopupLuckyBox accept the next chest opening.
		PopupLuckyBox.isClickBtnOpenBox = false;
		base.gameObject.SetActive(value: false);
	}

	private void OnDestroy()
	{
		// The coroutine is only set once OnFadeInSuccessed has run.
		if (coWaitForShowItem != null)
		{
			StopCoroutine(coWaitForShowItem);
		}
	}

	private IEnumerator CoWaitForShowItem(float time)
	{
		yield return new WaitForSeconds(time);
		if (isOneReward)
		{
			itemObject.SetActive(value: true);
			insideObjects.SetActive(value: true);
		}
		else
		{
			listItemObject.SetActive(value: true);
			insideObjects.SetActive(value: true);
		}
	}
}
