/*
 * Shows the first count reward slots and fills one slot at a time; ShowOneItem takes a 1-based
 * index, so index 1 fills items[0].
 */
using System.Collections.Generic;
using UnityEngine;

public class PopupItemReward : MonoBehaviour
{
    [SerializeField]
    private List<ElementItemInfo> items;

    public void ShowListItem(int count)
    {
        for (int i = 0; i < items.Count; i++)
        {
            items[i].gameObject.SetActive(i < count);
        }
    }

    public void ShowOneItem(int index, string itemName, int quantity)
    {
        items[index - 1].CreateItem(itemName, quantity, false);
    }
}
