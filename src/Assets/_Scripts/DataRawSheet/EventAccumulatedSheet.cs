/*
 * Serializable row pairing a name and amount with a requirement value, stored per index in a
 * static dictionary.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class EventAccumulatedSheet
{
public int index;
public string name;
public int amount;
public int requirement;

public static EventAccumulatedSheet Get(int index)
{
	// A missing index throws KeyNotFoundException.
	return dictionary[index];
}
public static System.Collections.Generic.Dictionary<int, EventAccumulatedSheet> GetDictionary()
{
	return dictionary;
}
static System.Collections.Generic.Dictionary<int, EventAccumulatedSheet> dictionary = new System.Collections.Generic.Dictionary<int, EventAccumulatedSheet>();
}
