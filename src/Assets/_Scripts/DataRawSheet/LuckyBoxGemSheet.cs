/*
 * Serializable lucky box entry per index with amount, percent, total_percent and special-item
 * fields, stored in a static dictionary keyed by index.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class LuckyBoxGemSheet
{
public int index;
public string name;
public int amount;
public float percent;
public float total_percent;
public int valuable;
public int special_amount;
public int special_item_order;

public static LuckyBoxGemSheet Get(int index)
{
	// A missing index throws KeyNotFoundException.
	return dictionary[index];
}
public static System.Collections.Generic.Dictionary<int, LuckyBoxGemSheet> GetDictionary()
{
	return dictionary;
}
static System.Collections.Generic.Dictionary<int, LuckyBoxGemSheet> dictionary = new System.Collections.Generic.Dictionary<int, LuckyBoxGemSheet>();
}
