/*
 * Serializable per-level row of main and second weapon stats, with one static table shared by
 * every caller and keyed by level.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class AirC10ThunderBoltSheet
{
public int level;
public int mainweapon_power;
public int mainweapon_quantity;
public float mainweapon_speed;
public int secondweapon_power;
public float secondweapon_speed;

public static AirC10ThunderBoltSheet Get(int level)
{
	// Uses the indexer, so a level absent from the table throws KeyNotFoundException.
	return dictionary[level];
}
public static System.Collections.Generic.Dictionary<int, AirC10ThunderBoltSheet> GetDictionary()
{
	return dictionary;
}
static System.Collections.Generic.Dictionary<int, AirC10ThunderBoltSheet> dictionary = new System.Collections.Generic.Dictionary<int, AirC10ThunderBoltSheet>();
}
