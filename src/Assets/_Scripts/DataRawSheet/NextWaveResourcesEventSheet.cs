/*
 * Same wave-to-resource-count shape as the endless table, but stored in its own separate static
 * dictionary keyed by numWave.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class NextWaveResourcesEventSheet
{
public int numWave;
public int NumResourcesGet;

public static NextWaveResourcesEventSheet Get(int numWave)
{
	// Throws KeyNotFoundException for a wave number with no row.
	return dictionary[numWave];
}
public static System.Collections.Generic.Dictionary<int, NextWaveResourcesEventSheet> GetDictionary()
{
	return dictionary;
}
static System.Collections.Generic.Dictionary<int, NextWaveResourcesEventSheet> dictionary = new System.Collections.Generic.Dictionary<int, NextWaveResourcesEventSheet>();
}
