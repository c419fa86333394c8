/*
 * One row of a level-keyed cost table holding gem and gold amounts. Its static lookup is filled by
 * Deserializer and read by Get, which throws KeyNotFoundException for an absent level.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class WingMUpgradeCostSheet
{
public int level;
public int gem;
public int gold;

public static WingMUpgradeCostSheet Get(int level)
{
	return dictionary[level];
}
public static System.Collections.Generic.Dictionary<int, WingMUpgradeCostSheet> GetDictionary()
{
	return dictionary;
}
static System.Collections.Generic.Dictionary<int, WingMUpgradeCostSheet> dictionary = new System.Collections.Generic.Dictionary<int, WingMUpgradeCostSheet>();
}
