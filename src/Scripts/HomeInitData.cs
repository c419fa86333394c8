/*
 * Holds a static flag for whether the royal pack is subscribed.
 */
using Mp.ConfigData;
using Mp.Mail;
using Mp.Pvp;
using I2.Loc;
using UnityEngine;
using DPUtils;

public class HomeInitData : MonoBehaviour
{
    public static bool isRoyalPackSubscribed;
   
    void Awake()
    {

    }
}
