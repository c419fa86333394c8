/// <summary>
/// Maps a mail item index to a sprite name. Indices 1, 2, 3, 5 and 31 use fixed HangarValue item
/// names. Index 6 treats volume as the aircraft type and uses its rank C icon. Any other index
/// builds mail_item_ plus the index, for example mail_item_7. volume matters only for index 6.
/// </summary>
public static class FalconMail
{
    public static string GetSpriteName(int itemIndex, int volume)
    {
        switch (itemIndex)
        {
            case 1:
                return HangarValue.ItemSpriteName["gold"];
            case 2:
                return HangarValue.ItemSpriteName["gem"];
            case 3:
                return HangarValue.ItemSpriteName["power_up"];
            case 5:
                return HangarValue.ItemSpriteName["life"];
            case 31:
                return HangarValue.ItemSpriteName["energy"];
            case 6:
                return HangarValue.AircraftIconSpriteName((AircraftTypeEnum)volume, Rank.C);
            default:
                return "mail_item_" + itemIndex;
        }
    }
}
