/*
 * Serializable rank row with a rank label, max level and evolve costs in cards and gems, keyed by
 * index.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class RankSheet
{
public int index;
public string rank;
public int max_level;
public int card_evolve;
public int gem_evolve;

public static RankSheet Get(int index)
{
	// An unlisted index throws KeyNotFoundException.
	return dictionary[index];
}
public static System.Collections.Generic.Dictionary<int, RankSheet> GetDictionary()
{
	return dictionary;
}
static System.Collections.Generic.Dictionary<int, RankSheet> dictionary = new System.Collections.Generic.Dictionary<int, RankSheet>();
}
