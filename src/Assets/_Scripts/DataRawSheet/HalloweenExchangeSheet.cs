/*
 * Serializable exchange row with name, amount, quantity and requirement, stored in a static
 * dictionary keyed by index.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class HalloweenExchangeSheet
{
public int index;
public string name;
public int amount;
public int quantity;
public int requirement;

public static HalloweenExchangeSheet Get(int index)
{
	// Direct indexing means an absent index throws KeyNotFoundException.
	return dictionary[index];
}
public static System.Collections.Generic.Dictionary<int, HalloweenExchangeSheet> GetDictionary()
{
	return dictionary;
}
static System.Collections.Generic.Dictionary<int, HalloweenExchangeSheet> dictionary = new System.Collections.Generic.Dictionary<int, HalloweenExchangeSheet>();
}
