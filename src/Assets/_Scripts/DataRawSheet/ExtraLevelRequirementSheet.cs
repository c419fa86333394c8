/*
 * For each level, records an aircraft index and a rank, kept in a static dictionary keyed by
 * level.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ExtraLevelRequirementSheet
{
public int level;
public int aircraft_index;
public int rank;

public static ExtraLevelRequirementSheet Get(int level)
{
	// Throws KeyNotFoundException for a level with no row.
	return dictionary[level];
}
public static System.Collections.Generic.Dictionary<int, ExtraLevelRequirementSheet> GetDictionary()
{
	return dictionary;
}
static System.Collections.Generic.Dictionary<int, ExtraLevelRequirementSheet> dictionary = new System.Collections.Generic.Dictionary<int, ExtraLevelRequirementSheet>();
}
