/*
 * Row keyed by the string NAME_ID, holding an array of gift type names and an array of gift
 * counts.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class EndGameVideoRewardSheet
{
public string NAME_ID;
public string[] typeGiftList;
public int[] numGiftList;

public static EndGameVideoRewardSheet Get(string NAME_ID)
{
	// The default string comparer applies, so matching is ordinal and case-sensitive, and a miss
	// throws KeyNotFoundException.
	return dictionary[NAME_ID];
}
public static System.Collections.Generic.Dictionary<string, EndGameVideoRewardSheet> GetDictionary()
{
	return dictionary;
}
static System.Collections.Generic.Dictionary<string, EndGameVideoRewardSheet> dictionary = new System.Collections.Generic.Dictionary<string, EndGameVideoRewardSheet>();
}
