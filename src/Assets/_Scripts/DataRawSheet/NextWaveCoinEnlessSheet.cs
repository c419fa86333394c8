/*
 * Maps a wave number to a resource count, one row per numWave in a static dictionary.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class NextWaveCoinEnlessSheet
{
public int numWave;
public int NumResourcesGet;

public static NextWaveCoinEnlessSheet Get(int numWave)
{
	// A wave with no row throws KeyNotFoundException.
	return dictionary[numWave];
}
public static System.Collections.Generic.Dictionary<int, NextWaveCoinEnlessSheet> GetDictionary()
{
	return dictionary;
}
static System.Collections.Generic.Dictionary<int, NextWaveCoinEnlessSheet> dictionary = new System.Collections.Generic.Dictionary<int, NextWaveCoinEnlessSheet>();
}
