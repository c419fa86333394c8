/*
 * Static wrappers over PlayerPrefs for purchase flags, PvP bets, card counts, event state and
 * reward times. Booleans are stored as 1 or 0 and read as true only for 1, and unset keys read as
 * 0 or false. Per-type keys append the enum's integer value to a fixed prefix. Dates are written
 * in round-trip "o" format and parsed back with DateTime.TryParse, yielding DateTime.MinValue when
 * absent or unreadable.
 */
using System;
using UnityEngine;

public static class ZaltebexCacheGame
{
    public static bool IsAlreadyPurchasePremiumPack()
    {
        return PlayerPrefs.GetInt("AlreadyPurchasePremiumPack", 0) == 1;
    }

    public static bool IsAlreadyBuyRoyalPack()
    {
        return PlayerPrefs.GetInt("AlreadyBuyRoyalPack", 0) == 1;
    }

    public static int GetAircraftUsedTimePerDay(AircraftTypeEnum type)
    {
        // For example, an aircraft type with value 3 uses the key AircraftUsedTimePerDay3.
        return PlayerPrefs.GetInt("AircraftUsedTimePerDay" + (int)type, 0);
    }

    public static int GetBettingAmountPvP()
    {
        return PlayerPrefs.GetInt("BettingAmountPvP", 0);
    }

    public static int GetBettingAmountPvP2v2()
    {
        // Read only; this class defines no setter for the 2v2 bet.
        return PlayerPrefs.GetInt("BettingAmountPvP2v2", 0);
    }

    public static void SetBettingAmountPvP(int amount)
    {
        PlayerPrefs.SetInt("BettingAmountPvP", amount);
    }

    public static void SetAlreadyPurchasePremiumPack(bool value)
    {
        PlayerPrefs.SetInt("AlreadyPurchasePremiumPack", value ? 1 : 0);
    }

    public static void SetPremiumPackExpiredTime(DateTime time)
    {
        // The round-trip format keeps the offset and full precision, so DateTime.TryParse can read
        // the value back.
        PlayerPrefs.SetString("PremiumPackExpiredTime", time.ToString("o"));
    }

    public static DateTime GetLuckyBoxExpiredDate()
    {
        DateTime time;
        // An empty or unparsable stored string yields DateTime.MinValue, which sorts before any
        // real date.
        return DateTime.TryParse(PlayerPrefs.GetString("LuckyBoxExpiredDate"), out time) ? time : DateTime.MinValue;
    }

    public static void SetAircraftUsedTimePerDay(AircraftTypeEnum type, int value)
    {
        PlayerPrefs.SetInt("AircraftUsedTimePerDay" + (int)type, value);
    }

    public static void ResetEventMissionProgress(int mission)
    {
        // Resets one mission's counter by appending its number to the key.
        PlayerPrefs.SetInt("EventMissionProgress" + mission, 0);
    }

    public static void AddSpinTickets(int amount)
    {
        // Read-modify-write: the stored count (0 if unset) plus amount; a negative amount lowers
        // it.
        PlayerPrefs.SetInt("SpinTickets", PlayerPrefs.GetInt("SpinTickets", 0) + amount);
    }

    public static bool IsAlreadyNotifyLeftWingman()
    {
        return PlayerPrefs.GetInt("AlreadyNotifyLeftWingman", 0) == 1;
    }

    public static void SetAlreadyNotifyLeftWingman()
    {
        // One-way flag: it is only ever set to 1 in this class.
        PlayerPrefs.SetInt("AlreadyNotifyLeftWingman", 1);
    }

    public static void UpdateIsInEvent(string eventName)
    {
        // Stores 1 only when both CacheFireBase event dates parse and the current CachePvp time
        // lies in the range [start, finish); if either date fails to parse, the flag becomes 0.
        // The same window applies to every eventName.
        DateTime start;
        DateTime finish;
        // For example, with start at day 1 and finish at day 8, any time on day 7 counts but
        // midnight of day 8 does not, since finish is exclusive.
        bool inEvent = DateTime.TryParse(CacheFireBase.GetDayStartEvent, out start) && DateTime.TryParse(CacheFireBase.GetDayFinishEvent, out finish)
            && CachePvp.dateTime >= start && CachePvp.dateTime < finish;
        PlayerPrefs.SetInt("IsInEvent" + eventName, inEvent ? 1 : 0);
    }

    public static bool IsInEvent(string eventName)
    {
        // Reads the flag that UpdateIsInEvent last stored, so the value stays stale until
        // UpdateIsInEvent runs again.
        return PlayerPrefs.GetInt("IsInEvent" + eventName, 0) == 1;
    }

    public static int GetEventResources(string item)
    {
        return PlayerPrefs.GetInt("EventResources" + item, 0);
    }

    public static int GetEventAccumulatedResources(string item)
    {
        return PlayerPrefs.GetInt("EventAccumulatedResources" + item, 0);
    }

    public static int GetSpaceShipCards(AircraftTypeEnum type)
    {
        return PlayerPrefs.GetInt("SpaceShipCards" + (int)type, 0);
    }

    public static void SetSpaceShipCards(AircraftTypeEnum type, int total, string why, string where, string itemName)
    {
        // Only total is stored; why, where and itemName are not used.
        PlayerPrefs.SetInt("SpaceShipCards" + (int)type, total);
    }

    public static int GetSpaceShipGeneralCards()
    {
        return PlayerPrefs.GetInt("SpaceShipGeneralCards", 0);
    }

    public static void SetSpaceShipGeneralCards(int total, string why, string where)
    {
        PlayerPrefs.SetInt("SpaceShipGeneralCards", total);
    }

    public static int GetWingmanCards(WingmanTypeEnum type)
    {
        return PlayerPrefs.GetInt("WingmanCards" + (int)type, 0);
    }

    public static void SetWingmanCards(WingmanTypeEnum type, int total, string why, string where, string itemName)
    {
        PlayerPrefs.SetInt("WingmanCards" + (int)type, total);
    }

    public static int GetWingmanGeneralCards()
    {
        return PlayerPrefs.GetInt("WingmanGeneralCards", 0);
    }

    public static void SetWingmanGeneralCards(int total, string why, string where)
    {
        PlayerPrefs.SetInt("WingmanGeneralCards", total);
    }

    public static int GetWingCards(WingTypeEnum type)
    {
        return PlayerPrefs.GetInt("WingCards" + (int)type, 0);
    }

    public static void SetWingCards(WingTypeEnum type, int total, string why, string where, string itemName)
    {
        PlayerPrefs.SetInt("WingCards" + (int)type, total);
    }

    public static int GetWingGeneralCards()
    {
        return PlayerPrefs.GetInt("WingGeneralCards", 0);
    }

    public static void SetWingGeneralCards(int total, string why, string where)
    {
        PlayerPrefs.SetInt("WingGeneralCards", total);
    }

    public static void SetAlreadyBuyRoyalPack(bool value)
    {
        PlayerPrefs.SetInt("AlreadyBuyRoyalPack", value ? 1 : 0);
    }

    public static int GetIsRoyalPackSubscribedBefore()
    {
        // Returns the raw integer rather than a bool, so callers decide what it means.
        return PlayerPrefs.GetInt("IsRoyalPackSubscribedBefore", 0);
    }

    public static void SetIsRoyalPackSubscribedBefore(int value)
    {
        PlayerPrefs.SetInt("IsRoyalPackSubscribedBefore", value);
    }

    public static DateTime GetRoyalPackRewardTime()
    {
        DateTime time;
        // Uses the same MinValue fallback as the lucky box date when nothing valid is stored.
        return DateTime.TryParse(PlayerPrefs.GetString("RoyalPackRewardTime"), out time) ? time : DateTime.MinValue;
    }

    public static void SetRoyalPackRewardTime(DateTime time)
    {
        PlayerPrefs.SetString("RoyalPackRewardTime", time.ToString("o"));
    }
}
