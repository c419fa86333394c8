/*
 * Serializable level-keyed row of weapon power, quantity and speed values, held in one static
 * dictionary shared by both accessors.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class AirC9IceShardSheet
{
public int level;
public int mainweapon_power;
public int mainweapon_quantity;
public float mainweapon_speed;
public int secondweapon_power;
public float secondweapon_speed;

public static AirC9IceShardSheet Get(int level)
{
	// There is no fallback: an absent level throws KeyNotFoundException.
	return dictionary[level];
}
public static System.Collections.Generic.Dictionary<int, AirC9IceShardSheet> GetDictionary()
{
	return dictionary;
}
static System.Collections.Generic.Dictionary<int, AirC9IceShardSheet> dictionary = new System.Collections.Generic.Dictionary<int, AirC9IceShardSheet>();
}
