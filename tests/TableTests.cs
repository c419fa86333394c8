/*
 * Checks that deserializing the SerializableSet asset loaded through Resources fills the static
 * sheet tables with the rows of the JSON copy of that set. The JSON is read from the test output
 * directory and is the reference that every sheet lookup is compared against.
 */
using System;
using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class TableTests
{
    [Fact]
    public void DeserializerFillsEachSheetWithTheRowsOfSerializableSet()
    {
        JObject json = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "SerializableSet.json")));

        Deserializer.Deserialize(Resources.Load<SerializableSet>("SerializableSet"));

        // Aircraft and upgrade-cost tables are checked by row count, so stray or missing entries
        // fail. Rank and lucky-box tables are only checked row by row for the listed indices.
        Assert.Equal(((JArray)json["aircraftSheets"]).Count, AircraftSheet.GetDictionary().Count);
        foreach (JToken row in json["aircraftSheets"])
        {
            AircraftSheet sheet = AircraftSheet.Get((int)row["index"]);
            Assert.Equal((string)row["name"], sheet.name);
            Assert.Equal((int)row["using_skill_number"], sheet.using_skill_number);
            Assert.Equal((int)row["gem_unlock"], sheet.gem_unlock);
        }
        foreach (JToken row in json["rankSheets"])
        {
            Assert.Equal((int)row["card_evolve"], RankSheet.Get((int)row["index"]).card_evolve);
        }
        foreach (JToken row in json["luckyBoxGoldSheets"])
        {
            // The JSON value is cast to float so both sides go through the same float conversion
            // before the exact comparison.
            Assert.Equal((float)row["total_percent"], LuckyBoxGoldSheet.Get((int)row["index"]).total_percent);
        }
        Assert.Equal(((JArray)json["airCUpgradeCostSheets"]).Count, AirCUpgradeCostSheet.GetDictionary().Count);
    }
}
