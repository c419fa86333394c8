/*
 * Shared static state: an open-from-home flag and five ascending target values, from 100 to 15000.
 */
using System.Collections.Generic;
using UnityEngine;

public class PopupVip : MonoBehaviour
{
    public static bool OpenFromHome;
    public static List<int> listTarget = new List<int> { 100, 500, 1500, 5000, 15000 };
}
