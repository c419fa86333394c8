/*
 * Serializable row of four box card values with matching counts, plus type, index and name, stored
 * in a static dictionary keyed by KeyGet.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class RateCardBoxSheet
{
public int KeyGet;
public string Type;
public int Index;
public string Name;
public int BoxCard1;
public int BoxCard1Num;
public int BoxCard2;
public int BoxCard2Num;
public int BoxCard3;
public int BoxCard3Num;
public int BoxCard4;
public int BoxCard4Num;

public static RateCardBoxSheet Get(int KeyGet)
{
	// Lookup goes by KeyGet, not by the separate Index field, and a missing key throws
	// KeyNotFoundException.
	return dictionary[KeyGet];
}
public static System.Collections.Generic.Dictionary<int, RateCardBoxSheet> GetDictionary()
{
	return dictionary;
}
static System.Collections.Generic.Dictionary<int, RateCardBoxSheet> dictionary = new System.Collections.Generic.Dictionary<int, RateCardBoxSheet>();
}
