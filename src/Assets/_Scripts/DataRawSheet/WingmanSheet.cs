/*
 * One row of a sheet with the same columns as WingSheet: a name plus skill and active values for
 * ranks c, b, a, s, ss and sss. Rows live in a static dictionary keyed by index, which
 * Deserializer clears and refills. GetDictionary returns that same instance, not a copy.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class WingmanSheet
{
public int index;
public string name;
public int skill_rank_c;
public int skill_rank_b;
public int skill_rank_a;
public int skill_rank_s;
public int skill_rank_ss;
public int skill_rank_sss;
public int activevalue_rank_c;
public int activevalue_rank_b;
public int activevalue_rank_a;
public int activevalue_rank_s;
public int activevalue_rank_ss;
public int activevalue_rank_sss;

public static WingmanSheet Get(int index)
{
	return dictionary[index];
}
public static System.Collections.Generic.Dictionary<int, WingmanSheet> GetDictionary()
{
	return dictionary;
}
static System.Collections.Generic.Dictionary<int, WingmanSheet> dictionary = new System.Collections.Generic.Dictionary<int, WingmanSheet>();
}
