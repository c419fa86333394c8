/*
 * Shows the possible contents of the gold or gem chest as a grid of item cells. The cells are
 * created once, sized to the larger of the two reward sheets so either sheet fits, then reused:
 * each Show call hides all cells, then fills and shows one cell per row of the chosen sheet.
 */
using System.Collections.Generic;
using UnityEngine;

public class PanelRewardsInfo : MonoBehaviour
{
	[SerializeField]
	private ElementItemInfo elementPrefab;

	[SerializeField]
	private Transform listElementsTrans;

	private List<ElementItemInfo> listRewards;

	private float offsetX = 104f;

	private float offsetY = 110f;

	public void OnClickClosePanel()
	{
		base.gameObject.SetActive(value: false);
	}

	private void InitElements()
	{
		// Grid origin for six columns 104 units apart and rows 110 units apart: the first cell
		// sits at (-260, 165).
		Vector2 vector = new Vector2(-2.5f * offsetX, 1.5f * offsetY);
		int num = 0;
		if (LuckyBoxGoldSheet.GetDictionary().Count > LuckyBoxGemSheet.GetDictionary().Count)
		{
			listRewards = new List<ElementItemInfo>(LuckyBoxGoldSheet.GetDictionary().Count);
			num = LuckyBoxGoldSheet.GetDictionary().Count;
		}
		else
		{
			listRewards = new List<ElementItemInfo>(LuckyBoxGemSheet.GetDictionary().Count);
			num = LuckyBoxGemSheet.GetDictionary().Count;
		}
		for (int i = 0; i < num; i++)
		{
			ElementItemInfo elementItemInfo = Object.Instantiate(elementPrefab, listElementsTrans);
			// Column is i % 6 and row is i / 6; for i = 7 that is column 1, row 1, giving (-156,
			// 55).
			elementItemInfo.transform.localPosition = new Vector3(vector.x + (float)(i % 6) * offsetX, vector.y - (float)(i / 6) * offsetY, 0f);
			listRewards.Add(elementItemInfo);
		}
	}

	public void ShowGoldRewardsInfo()
	{
		base.gameObject.SetActive(value: true);
		if (listRewards == null)
		{
			InitElements();
		}
		for (int i = 0; i < listRewards.Count; i++)
		{
			// Hiding every cell first clears leftovers when the sheet now shown has fewer rows
			// than the one shown before.
			listRewards[i].gameObject.SetActive(value: false);
		}
		for (int j = 0; j < LuckyBoxGoldSheet.GetDictionary().Count; j++)
		{
			// Sheet rows are keyed from 1, so cell j shows row j + 1.
			listRewards[j].CreateItem(LuckyBoxGoldSheet.Get(j + 1).name, LuckyBoxGoldSheet.Get(j + 1).amount, isCenter: false, isShowAmount: true, isValueable: false);
			listRewards[j].gameObject.SetActive(value: true);
		}
	}

	public void ShowGemRewardsInfo()
	{
		base.gameObject.SetActive(value: true);
		if (listRewards == null)
		{
			InitElements();
		}
		for (int i = 0; i < listRewards.Count; i++)
		{
			listRewards[i].gameObject.SetActive(value: false);
		}
		for (int j = 0; j < LuckyBoxGemSheet.GetDictionary().Count; j++)
		{
			listRewards[j].CreateItem(LuckyBoxGemSheet.Get(j + 1).name, LuckyBoxGemSheet.Get(j + 1).amount, isCenter: false, isShowAmount: true, isValueable: false);
			listRewards[j].gameObject.SetActive(value: true);
		}
	}
}
