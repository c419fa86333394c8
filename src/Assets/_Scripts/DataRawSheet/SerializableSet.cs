/*
 * Holds the raw rows of every data sheet in one Unity asset: a ScriptableObject whose public
 * arrays Unity serializes, each typed by a [Serializable] row class. Deserializer.Deserialize
 * indexes all 27 arrays into the row classes' lookup dictionaries. Adding a sheet therefore means
 * adding a field here, adding a Fill call there with a key selector, and giving the row class a
 * GetDictionary.
 */
using UnityEngine;

public class SerializableSet : ScriptableObject
{
    public AirC10ThunderBoltSheet[] airC10ThunderBoltSheets;
    public AirC1BataFDSheet[] airC1BataFDSheets;
    public AirC2SkyWraithSheet[] airC2SkyWraithSheets;
    public AirC3FuryOfAresSheet[] airC3FuryOfAresSheets;
    public AirC6MacBirdSheet[] airC6MacBirdSheets;
    public AirC7TwilightXSheet[] airC7TwilightXSheets;
    public AirC8StarbombSheet[] airC8StarbombSheets;
    public AirC9IceShardSheet[] airC9IceShardSheets;
    public AirCConvertPowerSheet[] airCConvertPowerSheets;
    public AirCUpgradeCostSheet[] airCUpgradeCostSheets;
    public AircraftSheet[] aircraftSheets;
    public DailyLogin30Sheet[] dailyLogin30Sheets;
    public EndGameVideoRewardSheet[] endGameVideoRewardSheets;
    public EventAccumulatedSheet[] eventAccumulatedSheets;
    public ExtraLevelRequirementSheet[] extraLevelRequirementSheets;
    public HalloweenExchangeSheet[] halloweenExchangeSheets;
    public LevelClearRewardSheet[] levelClearRewardSheets;
    public LuckyBoxGemSheet[] luckyBoxGemSheets;
    public LuckyBoxGoldSheet[] luckyBoxGoldSheets;
    public NextWaveCoinEnlessSheet[] nextWaveCoinEnlessSheets;
    public NextWaveResourcesEventSheet[] nextWaveResourcesEventSheets;
    public RankSheet[] rankSheets;
    public RateCardBoxSheet[] rateCardBoxSheets;
    public WingMUpgradeCostSheet[] wingMUpgradeCostSheets;
    public WingUpgradeCostSheet[] wingUpgradeCostSheets;
    public WingmanSheet[] wingmanSheets;
    public WingSheet[] wingSheets;
}
