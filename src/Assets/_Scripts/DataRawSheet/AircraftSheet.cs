/*
 * Serializable row describing one aircraft, keyed by index in a static dictionary, with unlock
 * costs, purchase identifiers, and per-rank skill and active values.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UIElements;

[Serializable]
public class AircraftSheet
{
public int index;
public string name;
public int begin_rank;
public string index_rank;
public int card_unlock;
public int level_unlock;
public int gem_unlock;
public int gold_unlock;
public string purchase_id;
public string purchase_sale25;
public string purchase_sale50;
/// <summary>
/// Six separate fields, one per rank suffix c, b, a, s, ss, sss, rather than an array, so reading
/// them means choosing a field by name; the activevalue fields follow the same layout.
/// </summary>
public int skill_rank_c;
public int skill_rank_b;
public int skill_rank_a;
public int skill_rank_s;
public int skill_rank_ss;
public int skill_rank_sss;
public int using_skill_number;
public float using_skill_time;
public float using_skill_cooldown_time;
public int activevalue_rank_c;
public int activevalue_rank_b;
public int activevalue_rank_a;
public int activevalue_rank_s;
public int activevalue_rank_ss;
public int activevalue_rank_sss;

public static AircraftSheet Get(int index)
{
	// Throws KeyNotFoundException for an index with no row.
	return dictionary[index];
}
public static System.Collections.Generic.Dictionary<int, AircraftSheet> GetDictionary()
{
	return dictionary;
}
static System.Collections.Generic.Dictionary<int, AircraftSheet> dictionary = new System.Collections.Generic.Dictionary<int, AircraftSheet>();
}
