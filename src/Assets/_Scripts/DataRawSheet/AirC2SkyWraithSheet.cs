/*
 * Holds one level's weapon numbers as a serializable row; the static dictionary keyed by level
 * backs both lookup methods.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class AirC2SkyWraithSheet
{
public int level;
public int mainweapon_power;
public int mainweapon_quantity;
public float mainweapon_speed;
public int secondweapon_power;
public float secondweapon_speed;

public static AirC2SkyWraithSheet Get(int level)
{
	// An unknown level throws KeyNotFoundException instead of returning null.
	return dictionary[level];
}
public static System.Collections.Generic.Dictionary<int, AirC2SkyWraithSheet> GetDictionary()
{
	return dictionary;
}
static System.Collections.Generic.Dictionary<int, AirC2SkyWraithSheet> dictionary = new System.Collections.Generic.Dictionary<int, AirC2SkyWraithSheet>();
}
