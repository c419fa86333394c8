/// <summary>
/// Groups three level name strings as constants so callers share one spelling.
/// </summary>
public class GameData
{
    public const string LEVEL_TUTORIAL = "LevelTutorial";
    public const string LEVEL_TRY_PLANE = "LevelTryPlane";
    public const string LEVEL_PVP = "LevelPvP";
}
