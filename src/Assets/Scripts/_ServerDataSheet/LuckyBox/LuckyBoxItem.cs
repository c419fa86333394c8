/*
 * Displays one reward: stores its amount, looks up the icon sprite by reward name and toggles an
 * optional highlight for valuable rewards.
 */
using UnityEngine;

public class LuckyBoxItem : MonoBehaviour
{
	private int amount;

	[SerializeField]
	private UISprite sIcon;

	[SerializeField]
	private UILabel lAmount;

	[SerializeField]
	private GameObject isValueableEffect;

	public int Amount => amount;

	public void CreateItem(string rewardName, int amount, bool isValuable)
	{
		this.amount = amount;
		sIcon.spriteName = HangarValue.ItemSpriteName[rewardName];
		lAmount.text = amount + string.Empty;
		// Prefabs without a highlight object skip this step.
		if (isValueableEffect != null)
		{
			isValueableEffect.SetActive(isValuable);
		}
	}
}
