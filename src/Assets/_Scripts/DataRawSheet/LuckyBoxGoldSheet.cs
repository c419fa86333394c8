/*
 * Gold-box counterpart with the same field layout, one row per index in its own static dictionary,
 * separate from the gem table.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class LuckyBoxGoldSheet
{
public int index;
public string name;
public int amount;
public float percent;
public float total_percent;
public int valuable;
public int special_amount;
public int special_item_order;

public static LuckyBoxGoldSheet Get(int index)
{
	// Throws KeyNotFoundException if the index has no row.
	return dictionary[index];
}
public static System.Collections.Generic.Dictionary<int, LuckyBoxGoldSheet> GetDictionary()
{
	return dictionary;
}
static System.Collections.Generic.Dictionary<int, LuckyBoxGoldSheet> dictionary = new System.Collections.Generic.Dictionary<int, LuckyBoxGoldSheet>();
}
