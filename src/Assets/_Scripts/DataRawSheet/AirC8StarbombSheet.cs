/*
 * Row of weapon stats for one level, reachable through a static table that maps level to row.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class AirC8StarbombSheet
{
public int level;
public int mainweapon_power;
public int mainweapon_quantity;
public float mainweapon_speed;
public int secondweapon_power;
public float secondweapon_speed;

public static AirC8StarbombSheet Get(int level)
{
	// Throws KeyNotFoundException when no row has been stored for the level.
	return dictionary[level];
}
public static System.Collections.Generic.Dictionary<int, AirC8StarbombSheet> GetDictionary()
{
	return dictionary;
}
static System.Collections.Generic.Dictionary<int, AirC8StarbombSheet> dictionary = new System.Collections.Generic.Dictionary<int, AirC8StarbombSheet>();
}
