/*
 * Serializable row giving the gem and gold figures for a level, stored in a static dictionary
 * keyed by level.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class AirCUpgradeCostSheet
{
public int level;
public int gem;
public int gold;

public static AirCUpgradeCostSheet Get(int level)
{
	// Throws KeyNotFoundException for an unlisted level.
	return dictionary[level];
}
public static System.Collections.Generic.Dictionary<int, AirCUpgradeCostSheet> GetDictionary()
{
	return dictionary;
}
static System.Collections.Generic.Dictionary<int, AirCUpgradeCostSheet> dictionary = new System.Collections.Generic.Dictionary<int, AirCUpgradeCostSheet>();
}
