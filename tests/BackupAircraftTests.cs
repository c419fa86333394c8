using com.ootii.Messages;
using I2.Loc;
using UnityEngine;
using Xunit;

public class BackupAircraftTests : BattleTest
{
    static ElementCallingBackup Tile()
    {
        GameObject tile = new GameObject("ElementCallingBackup");
        ElementCallingBackup element = tile.AddComponent<ElementCallingBackup>();
        foreach (string label in new[] { "lRemainTimes", "lLevel" })
        {
            GameObject child = new GameObject(label);
            child.transform.SetParent(tile.transform);
            EngineLoop.SetField(element, label, child.AddComponent<UILabel>());
        }
        foreach (string sprite in new[] { "sIcon", "sRank", "sBG" })
        {
            EngineLoop.SetField(element, sprite, tile.AddComponent<UISprite>());
        }
        foreach (string marker in new[] { "sLock", "sSelected", "sBGMask" })
        {
            GameObject child = new GameObject(marker);
            child.transform.SetParent(tile.transform);
            EngineLoop.SetField(element, marker, child);
        }
        return element;
    }

    static GameObject Child(ElementCallingBackup tile, string name)
    {
        return tile.transform.Find(name).gameObject;
    }

    [Fact]
    public void ButtonInitPlayerTestSwapsInATwilightXWhereTheShipWasAndMovesTheWingOntoIt()
    {
        CacheGame.SetWingUserSelected((int)WingTypeEnum.WingOfJustice);
        PlayerInit player = Open("Level2");
        Aircraft old = player.Aircraft;
        old.transform.localPosition = new Vector3(0.5f, -2f, 0f);

        Object.FindObjectOfType<MainButton>().ButtonInitPlayerTest();
        EngineLoop.Tick(EngineLoop.FrameTime);

        Assert.True(old == null);
        Assert.Equal(AircraftTypeEnum.TwilightX, player.Aircraft.AircraftType);
        Assert.Equal(new Vector3(0.5f, -2f, 0f), player.Aircraft.transform.localPosition);
        Assert.Same(player.Aircraft.transform, player.Wing.transform.parent);
        Assert.Same(player.Aircraft.transform, player.playerControllerScript.aircraftTrans);
        Assert.True(player.wingmanMoveScript.wingmanReadyMove);
    }

    [Fact]
    public void CallingBackupTileOffersAnUnlockedShipOncePerDayAndToastsOtherwise()
    {
        Open("Level1");
        object called = null;
        MessageDispatcher.AddListener("OnCallingBackup", message => called = message.Data);

        ElementCallingBackup unlocked = Tile();
        unlocked.CreateItem(AircraftTypeEnum.BataFD);
        Assert.Equal("[FFFFFFFF]1[-]/1", Child(unlocked, "lRemainTimes").GetComponent<UILabel>().text);
        Assert.False(Child(unlocked, "sLock").activeSelf);
        unlocked.OnClickAircraft();
        Assert.Equal(AircraftTypeEnum.BataFD, called);
        Assert.True(Child(unlocked, "sSelected").activeSelf);

        called = null;
        ElementCallingBackup locked = Tile();
        locked.CreateItem(AircraftTypeEnum.TwilightX);
        Assert.True(Child(locked, "sLock").activeSelf);
        Assert.False(Child(locked, "lRemainTimes").activeSelf);
        locked.OnClickAircraft();
        EngineLoop.Run(0.2f);
        Assert.Null(called);
        NotificationText toast = Object.FindObjectOfType<NotificationText>();
        Assert.Equal(ScriptLocalization.notifi_unlock_aircraft_first, toast.lNotifiButton.text);
        Assert.Equal("titler_BG_glow5", toast.sBgNotifiButton.spriteName);
        Assert.Same(PopupManagerDortalor.Instance.transform, toast.transform.parent);
        Assert.Same(toast.transform, toast.lNotifiButton.transform.parent);
        EngineLoop.Run(1.5f);
        Assert.True(toast == null);

        PlayerPrefs.SetInt("AircraftUsedTimePerDay" + (int)AircraftTypeEnum.BataFD, 1);
        ElementCallingBackup used = Tile();
        used.CreateItem(AircraftTypeEnum.BataFD);
        Assert.Equal("[FF0000FF]0[-]/1", Child(used, "lRemainTimes").GetComponent<UILabel>().text);
        used.OnClickAircraft();
        EngineLoop.Run(0.2f);
        Assert.Null(called);
        Assert.Equal(ScriptLocalization.msg_use_another_aircraft, Object.FindObjectOfType<NotificationText>().lNotifiButton.text);
    }
}
