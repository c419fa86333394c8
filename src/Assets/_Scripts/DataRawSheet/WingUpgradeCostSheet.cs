/*
 * One row of a level-keyed cost table with gem, gold and energy amounts. Get throws
 * KeyNotFoundException until Deserializer has put that level into the static dictionary.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class WingUpgradeCostSheet
{
public int level;
public int gem;
public int gold;
public int energy;

public static WingUpgradeCostSheet Get(int level)
{
	return dictionary[level];
}
public static System.Collections.Generic.Dictionary<int, WingUpgradeCostSheet> GetDictionary()
{
	return dictionary;
}
static System.Collections.Generic.Dictionary<int, WingUpgradeCostSheet> dictionary = new System.Collections.Generic.Dictionary<int, WingUpgradeCostSheet>();
}
