/*
 * Drives the lucky box popup: opening and closing it, four purchase buttons, reward rolling and a
 * countdown display. Each purchase checks the balance (sending the player to a purchase popup when
 * short), refuses while the static isClickBtnOpenBox flag is set, deducts the cost, rolls and
 * grants rewards, then hands off to PanelReward, which clears the flag on confirm. Rewards come
 * from LuckyBoxGoldSheet or LuckyBoxGemSheet through a cumulative-percentage roll. The free gold
 * chest skips the cost but needs a network connection, and it notifies the server and message
 * listeners.
 */
using Facebook.Unity;
using Firebase.Analytics;
using I2.Loc;
using DorleNoGame.Tools;
using System.Collections;
using System.Collections.Generic;
using TCore;
using UnityEngine;

public class PopupLuckyBox : MonoBehaviour
{
	private const int SMALL_GOLD_COST = 10000;

	private const int BIG_GOLD_COST = 90000;

	private const int SMALL_GEM_COST = 30;

	private const int BIG_GEM_COST = 270;

	[SerializeField]
	private GameObject popupLuckyBoxInvi;

	[SerializeField]
	private PanelReward panelReward;

	[SerializeField]
	private PanelRewardsInfo panelRewardsInfo;

	[SerializeField]
	private List<ElementItemInfo> listItem;

	[SerializeField]
	private ElementItemInfo item;

	[SerializeField]
	private GameObject btnLuckyBox;

	[SerializeField]
	private UILabel lCountDown;

	[SerializeField]
	private UILabel lCountDownBtn;

	/// <summary>
	/// Static and shared with PanelReward: true from a chest opening until the reward panel is
	/// confirmed, blocking a second opening meanwhile.
	/// </summary>
	public static bool isClickBtnOpenBox = false;

	[SerializeField]
	private ElementItemInfo[] goldItemsValuable;

	[SerializeField]
	private ElementItemInfo[] gemItemsValuable;

	/// <summary>
	/// When true, the small gold button opens a free chest instead of spending coins.
	/// </summary>
	public bool hasFreeGoldChest = false;

	private IEnumerator coCountdown;

	private void Start()
	{
		// Reset on start because a static value outlives any earlier instance of this component.
		isClickBtnOpenBox = false;
		// The button appears only once GetMaxLevel3Difficult returns at least 1; otherwise the
		// valuable item slots are not filled.
		if (CacheGame.GetMaxLevel3Difficult() >= 1)
		{
			btnLuckyBox.SetActive(value: true);
		}
		else
		{
			btnLuckyBox.SetActive(value: false);
			return;
		}
		DisplayValuableItems();
	}

	private void DisplayValuableItems()
	{
		// Slots are matched from 1: slot i - 1 gets the sheet row whose special_item_order is i.
		// If several rows match, the last one wins; if none does, the slot is left unchanged.
		for (int i = 1; i <= goldItemsValuable.Length; i++)
		{
			for (int j = 1; j <= LuckyBoxGoldSheet.GetDictionary().Count; j++)
			{
				if (LuckyBoxGoldSheet.Get(j).special_item_order == i)
				{
					// NeedRewardSpecialAmount returns false, so the regular amount is shown.
					int amount = (NeedRewardSpecialAmount() ? LuckyBoxGoldSheet.Get(j).special_amount : LuckyBoxGoldSheet.Get(j).amount);
					goldItemsValuable[i - 1].CreateItem(LuckyBoxGoldSheet.Get(j).name, amount, isCenter: false, isShowAmount: true, isValueable: false);
				}
			}
		}
		for (int k = 1; k <= gemItemsValuable.Length; k++)
		{
			for (int l = 1; l <= LuckyBoxGemSheet.GetDictionary().Count; l++)
			{
				if (LuckyBoxGemSheet.Get(l).special_item_order == k)
				{
					int amount2 = (NeedRewardSpecialAmount() ? LuckyBoxGemSheet.Get(l).special_amount : LuckyBoxGemSheet.Get(l).amount);
					gemItemsValuable[k - 1].CreateItem(LuckyBoxGemSheet.Get(l).name, amount2, isCenter: false, isShowAmount: true, isValueable: false);
				}
			}
		}
	}

	private void OnDestroy()
	{
	}

	public void ShowPopup()
	{
		SoundManager.PlayShowPopup();
		popupLuckyBoxInvi.SetActive(value: true);
		FirebaseLogSpaceWar.LogClickButton("LuckyBox");
		PersistentSingleton<PopupManager>.Instance.HideChatWorldPopup();
	}

	public void OnClickBtnBack()
	{
		SoundManager.PlayClickButton();
		popupLuckyBoxInvi.SetActive(value: false);
		PersistentSingleton<PopupManager>.Instance.ShowChatWorldPopup();
	}

	public void OnClickBtnSmallGold()
	{
		SoundManager.PlayClickButton();
		if (hasFreeGoldChest)
		{
			// Unlike the paid paths, the free chest checks the connection before the open guard.
			if (!OSNet.NetManager.Instance.IsOnline())
			{
				PersistentSingleton<PopupManager>.Instance.ShowToast(ScriptLocalization.notifi_pvp_disconnect_server);
				return;
			}
			if (isClickBtnOpenBox)
			{
				return;
			}
			// Sends CSRoyaltyPackOpenChest before granting the reward; no coins are deducted on
			// this path.
			new Mp.Pvp.CSRoyaltyPackOpenChest().Send(false);
			GetRewardsByGold(1);
			panelReward.ShowPopupOneReward(ResourceType.Gold);
			isClickBtnOpenBox = true;
			// Broadcasts OnGetFreeLuckyBoxGold with no delay to any listener that tracks the free
			// chest.
			com.ootii.Messages.MessageDispatcher.SendMessage(this, "OnGetFreeLuckyBoxGold", this, 0f);
			return;
		}
		// The balance is checked before the open guard, so a short balance shows the purchase
		// popup even while a reward panel is pending.
		if (CacheGame.GetTotalCoin() < 10000)
		{
			ZenveZa.Singleton<PopupManagerDortalor>.Instance.ShowQuestOpenIAPPopup(ResourceType.Gold);
			return;
		}
		if (isClickBtnOpenBox)
		{
			return;
		}
		// One roll costs 10000 coins; the big gold chest costs 90000 for ten rolls.
		ZenveZa.Singleton<PanelCoinGem>.Instance.AddCoinTop(-10000, "MysticChest", "unknown");
		GetRewardsByGold(1);
		panelReward.ShowPopupOneReward(ResourceType.Gold);
		isClickBtnOpenBox = true;
	}

	public void OnclickBtnBigGold()
	{
		SoundManager.PlayClickButton();
		if (CacheGame.GetTotalCoin() < 90000)
		{
			ZenveZa.Singleton<PopupManagerDortalor>.Instance.ShowQuestOpenIAPPopup(ResourceType.Gold);
		}
		else
		{
			if (isClickBtnOpenBox)
			{
				return;
			}
			ZenveZa.Singleton<PanelCoinGem>.Instance.AddCoinTop(-90000, "MysticChest", "unknown");
			GetRewardsByGold(10);
			panelReward.ShowPopupListReward(ResourceType.Gold);
			isClickBtnOpenBox = true;
			// The server message is sent after the local grant and the panel display.
			new Mp.Pvp.CSOpenLuckyBoxGoldX10().Send(false);
		}
	}

	public void OnClickBtnSmallGem()
	{
		TCore.SoundManager.PlayClickButton();
		if (CacheGame.GetTotalGem() < 30)
		{
			ZenveZa.Singleton<PopupManagerDortalor>.Instance.ShowQuestOpenIAPPopup(ResourceType.Gem);
		}
		else
		{
			if (isClickBtnOpenBox)
			{
				return;
			}
			// Gem chests mirror the gold ones, at 30 gems for one roll and 270 for ten, but
			// neither sends a server message.
			ZenveZa.Singleton<PanelCoinGem>.Instance.AddGemTop(-30, "MysticChest", "unknown");
			GetRewardsByGem(1);
			panelReward.ShowPopupOneReward(ResourceType.Gem);
			isClickBtnOpenBox = true;
		}
	}

	public void OnClickBtnBigGem()
	{
		TCore.SoundManager.PlayClickButton();
		if (CacheGame.GetTotalGem() < 270)
		{
			ZenveZa.Singleton<PopupManagerDortalor>.Instance.ShowQuestOpenIAPPopup(ResourceType.Gem);
		}
		else
		{
			if (isClickBtnOpenBox)
			{
				return;
			}
			ZenveZa.Singleton<PanelCoinGem>.Instance.AddGemTop(-270, "MysticChest", "unknown");
			GetRewardsByGem(10);
			panelReward.ShowPopupListReward(ResourceType.Gem);
			isClickBtnOpenBox = true;
		}
	}

	private void GetRewardsByGold(int amount)
	{
		// A single roll fills the one large item cell, while larger counts fill listItem from
		// index 0 upward, so listItem needs at least that many entries. Each roll is independent,
		// so the same reward can repeat, and each reward is granted right away through
		// AddGiftToPlayer before the panel appears.
		if (amount == 1)
		{
			int randomIndexGold = GetRandomIndexGold();
			string name = LuckyBoxGoldSheet.Get(randomIndexGold).name;
			int num = ((!NeedRewardSpecialAmount()) ? LuckyBoxGoldSheet.Get(randomIndexGold).amount : LuckyBoxGoldSheet.Get(randomIndexGold).special_amount);
			bool isValuable = LuckyBoxGoldSheet.Get(randomIndexGold).valuable == 1;
			item.CreateItem(name, num, isValuable, true, false);
			GameContext.AddGiftToPlayer(name, num, useConvert: true, "MysticChest", string.Empty);
			return;
		}
		for (int i = 0; i < amount; i++)
		{
			int randomIndexGold2 = GetRandomIndexGold();
			string name2 = LuckyBoxGoldSheet.Get(randomIndexGold2).name;
			int num2 = ((!NeedRewardSpecialAmount()) ? LuckyBoxGoldSheet.Get(randomIndexGold2).amount : LuckyBoxGoldSheet.Get(randomIndexGold2).special_amount);
			bool isValuable2 = LuckyBoxGoldSheet.Get(randomIndexGold2).valuable == 1;
			listItem[i].CreateItem(name2, num2, isValuable2, true, false);
			GameContext.AddGiftToPlayer(name2, num2, useConvert: true, "MysticChest", string.Empty);
		}
	}

	private void GetRewardsByGem(int amount)
	{
		if (amount == 1)
		{
			int randomIndexGem = GetRandomIndexGem();
			string name = LuckyBoxGemSheet.Get(randomIndexGem).name;
			int num = ((!NeedRewardSpecialAmount()) ? LuckyBoxGemSheet.Get(randomIndexGem).amount : LuckyBoxGemSheet.Get(randomIndexGem).special_amount);
			bool isValuable = LuckyBoxGemSheet.Get(randomIndexGem).valuable == 1;
			item.CreateItem(name, num, isValuable, true, false);
			GameContext.AddGiftToPlayer(name, num, useConvert: true, "MysticChest", string.Empty);
			return;
		}
		for (int i = 0; i < amount; i++)
		{
			int randomIndexGem2 = GetRandomIndexGem();
			string name2 = LuckyBoxGemSheet.Get(randomIndexGem2).name;
			int num2 = ((!NeedRewardSpecialAmount()) ? LuckyBoxGemSheet.Get(randomIndexGem2).amount : LuckyBoxGemSheet.Get(randomIndexGem2).special_amount);
			bool isValuable2 = LuckyBoxGemSheet.Get(randomIndexGem2).valuable == 1;
			listItem[i].CreateItem(name2, num2, isValuable2, true, false);
			GameContext.AddGiftToPlayer(name2, num2, useConvert: true, "MysticChest", string.Empty);
		}
	}

	private int GetRandomIndexGold()
	{
		// total_percent is read as a cumulative threshold, and the first row whose value is at
		// least the roll wins. With rows at 30, 70 and 100, a roll of 45.2 picks row 2.
		float num = UnityEngine.Random.Range(0f, 100f);
		for (int i = 1; i <= LuckyBoxGoldSheet.GetDictionary().Count; i++)
		{
			if (num <= LuckyBoxGoldSheet.Get(i).total_percent)
			{
				return i;
			}
		}
		// If no threshold reaches the roll, row 1 is returned; the gem version does the same.
		return 1;
	}

	private int GetRandomIndexGem()
	{
		float num = UnityEngine.Random.Range(0f, 100f);
		for (int i = 1; i <= LuckyBoxGemSheet.GetDictionary().Count; i++)
		{
			if (num <= LuckyBoxGemSheet.Get(i).total_percent)
			{
				return i;
			}
		}
		return 1;
	}

	private bool NeedRewardSpecialAmount()
	{
		// Always false, so every amount comes from the regular amount column.
		return false;
	}

	public void OnClickBtnBackOnDevice()
	{
		SoundManager.PlayClickButton();
		// The device back button does nothing while the reward panel is shown; otherwise it closes
		// the info panel first, and only then the whole popup.
		if (!panelReward.gameObject.activeInHierarchy)
		{
			if (panelRewardsInfo.gameObject.activeInHierarchy)
			{
				panelRewardsInfo.gameObject.SetActive(value: false);
				return;
			}
			popupLuckyBoxInvi.SetActive(value: false);
			PersistentSingleton<PopupManager>.Instance.ShowChatWorldPopup();
		}
	}

	public void ShowGoldPanelRewardsInfo()
	{
		SoundManager.PlayClickButton();
		panelRewardsInfo.ShowGoldRewardsInfo();
	}

	public void ShowGemPanelRewardsInfo()
	{
		SoundManager.PlayClickButton();
		panelRewardsInfo.ShowGemRewardsInfo();
	}

	private IEnumerator CoCountDown()
	{
		System.DateTime expiredTime = ZaltebexCacheGame.GetLuckyBoxExpiredDate();
		while (System.DateTime.Now < expiredTime)
		{
			System.TimeSpan interval = expiredTime - System.DateTime.Now;
			// Days fold into hours, so 1 day, 3 h, 5 min and 9 s shows as 27:05:09.
			string str = $"{interval.Hours + interval.Days * 24:00}:{interval.Minutes:00}:{interval.Seconds:00}";
			// The time is wrapped in green colour markup and put in place of the localized
			// message's %{duration_number} placeholder.
			lCountDown.text = ScriptLocalization.msg_event_will_end_in.Replace("%{duration_number}", "[00FF00]" + str + "[-]");
			lCountDownBtn.text = str;
			// Refreshes once a second until the expiry date passes, then shows zeros and hides the
			// lucky box button.
			yield return new WaitForSeconds(1f);
		}
		lCountDown.text = ScriptLocalization.msg_event_will_end_in.Replace("%{duration_number}", "[00ff00]00:00:00[-]");
		btnLuckyBox.SetActive(value: false);
	}
}
