/*
 * Serializable row with a name, amount and valuable figure per index, held in a static index-keyed
 * dictionary.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class DailyLogin30Sheet
{
public int index;
public string name;
public int amount;
public int valuable;

public static DailyLogin30Sheet Get(int index)
{
	// An index with no row throws KeyNotFoundException.
	return dictionary[index];
}
public static System.Collections.Generic.Dictionary<int, DailyLogin30Sheet> GetDictionary()
{
	return dictionary;
}
static System.Collections.Generic.Dictionary<int, DailyLogin30Sheet> dictionary = new System.Collections.Generic.Dictionary<int, DailyLogin30Sheet>();
}
