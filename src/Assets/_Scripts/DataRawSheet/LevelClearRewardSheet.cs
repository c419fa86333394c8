/*
 * Per-level reward row with up to six gift slots, each a type string paired with an int value,
 * held in a static level-keyed dictionary.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class LevelClearRewardSheet
{
public int level;
/// <summary>
/// Slots are flat numbered fields, not an array, so each of the six pairs is read by its own name.
/// </summary>
public string TypeGift1;
public int ValueGift1;
public string TypeGift2;
public int ValueGift2;
public string TypeGift3;
public int ValueGift3;
public string TypeGift4;
public int ValueGift4;
public string TypeGift5;
public int ValueGift5;
public string TypeGift6;
public int ValueGift6;

public static LevelClearRewardSheet Get(int level)
{
	return dictionary[level];
}
public static System.Collections.Generic.Dictionary<int, LevelClearRewardSheet> GetDictionary()
{
	return dictionary;
}
static System.Collections.Generic.Dictionary<int, LevelClearRewardSheet> dictionary = new System.Collections.Generic.Dictionary<int, LevelClearRewardSheet>();
}
