/*
 * Rebuilds each data table from a SerializableSet. For each of its 27 row arrays, Deserialize
 * takes the dictionary that the row class returns from GetDictionary, clears it, and re-adds every
 * row under a key read from that row. In the Wing tables shown here, that dictionary is the same
 * static instance that Get reads, so Get finds rows only after Deserialize has run. A second run
 * replaces the contents rather than appending to them. Tables are filled one after another in the
 * order written.
 */
using System;
using System.Collections.Generic;

public static class Deserializer
{
    /// <summary>
    /// Most tables are keyed by level or index. The convert-power table is keyed by levelOld, the
    /// end-game video reward table by NAME_ID, the two next-wave tables by numWave, and the
    /// card-box rate table by KeyGet. If an array is null, foreach throws after that table has been
    /// cleared, and every table listed after it keeps its old contents.
    /// </summary>
    public static void Deserialize(SerializableSet set)
    {
        Fill(set.airC10ThunderBoltSheets, AirC10ThunderBoltSheet.GetDictionary(), row => row.level);
        Fill(set.airC1BataFDSheets, AirC1BataFDSheet.GetDictionary(), row => row.level);
        Fill(set.airC2SkyWraithSheets, AirC2SkyWraithSheet.GetDictionary(), row => row.level);
        Fill(set.airC3FuryOfAresSheets, AirC3FuryOfAresSheet.GetDictionary(), row => row.level);
        Fill(set.airC6MacBirdSheets, AirC6MacBirdSheet.GetDictionary(), row => row.level);
        Fill(set.airC7TwilightXSheets, AirC7TwilightXSheet.GetDictionary(), row => row.level);
        Fill(set.airC8StarbombSheets, AirC8StarbombSheet.GetDictionary(), row => row.level);
        Fill(set.airC9IceShardSheets, AirC9IceShardSheet.GetDictionary(), row => row.level);
        Fill(set.airCConvertPowerSheets, AirCConvertPowerSheet.GetDictionary(), row => row.levelOld);
        Fill(set.airCUpgradeCostSheets, AirCUpgradeCostSheet.GetDictionary(), row => row.level);
        Fill(set.aircraftSheets, AircraftSheet.GetDictionary(), row => row.index);
        Fill(set.dailyLogin30Sheets, DailyLogin30Sheet.GetDictionary(), row => row.index);
        Fill(set.endGameVideoRewardSheets, EndGameVideoRewardSheet.GetDictionary(), row => row.NAME_ID);
        Fill(set.eventAccumulatedSheets, EventAccumulatedSheet.GetDictionary(), row => row.index);
        Fill(set.extraLevelRequirementSheets, ExtraLevelRequirementSheet.GetDictionary(), row => row.level);
        Fill(set.halloweenExchangeSheets, HalloweenExchangeSheet.GetDictionary(), row => row.index);
        Fill(set.levelClearRewardSheets, LevelClearRewardSheet.GetDictionary(), row => row.level);
        Fill(set.luckyBoxGemSheets, LuckyBoxGemSheet.GetDictionary(), row => row.index);
        Fill(set.luckyBoxGoldSheets, LuckyBoxGoldSheet.GetDictionary(), row => row.index);
        Fill(set.nextWaveCoinEnlessSheets, NextWaveCoinEnlessSheet.GetDictionary(), row => row.numWave);
        Fill(set.nextWaveResourcesEventSheets, NextWaveResourcesEventSheet.GetDictionary(), row => row.numWave);
        Fill(set.rankSheets, RankSheet.GetDictionary(), row => row.index);
        Fill(set.rateCardBoxSheets, RateCardBoxSheet.GetDictionary(), row => row.KeyGet);
        Fill(set.wingMUpgradeCostSheets, WingMUpgradeCostSheet.GetDictionary(), row => row.level);
        Fill(set.wingUpgradeCostSheets, WingUpgradeCostSheet.GetDictionary(), row => row.level);
        Fill(set.wingmanSheets, WingmanSheet.GetDictionary(), row => row.index);
        Fill(set.wingSheets, WingSheet.GetDictionary(), row => row.index);
    }

    /// <summary>
    /// Clear runs first so rows from an earlier load do not linger. The indexer assignment does not
    /// throw on a duplicate key; the later row wins. For example, two rows with level 5 leave only
    /// the second under key 5. An empty array leaves the dictionary empty.
    /// </summary>
    static void Fill<TKey, TRow>(TRow[] rows, Dictionary<TKey, TRow> dictionary, Func<TRow, TKey> key)
    {
        dictionary.Clear();
        foreach (TRow row in rows)
        {
            dictionary[key(row)] = row;
        }
    }
}
