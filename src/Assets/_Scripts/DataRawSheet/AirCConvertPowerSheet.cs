/*
 * Maps an old level number to a new one; rows sit in a static dictionary keyed by levelOld.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class AirCConvertPowerSheet
{
public int levelOld;
public int levelNew;

public static AirCConvertPowerSheet Get(int levelOld)
{
	// The key is levelOld, and a missing one throws KeyNotFoundException.
	return dictionary[levelOld];
}
public static System.Collections.Generic.Dictionary<int, AirCConvertPowerSheet> GetDictionary()
{
	return dictionary;
}
static System.Collections.Generic.Dictionary<int, AirCConvertPowerSheet> dictionary = new System.Collections.Generic.Dictionary<int, AirCConvertPowerSheet>();
}
