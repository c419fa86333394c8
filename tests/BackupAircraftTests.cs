/*
 * Drives the in-battle ship swaps: the test-ship button, and the backup-aircraft tiles found under
 * PanelCallingBackup, each matched by its AircraftType and read through its named children. Each
 * test sets cached picks or counters before Open loads the level. It then acts and ticks
 * EngineLoop, so the swap has landed before the scene is checked.
 */
using System;
using I2.Loc;
using UnityEngine;
using Xunit;

public class BackupAircraftTests : BattleTest
{
    static ElementCallingBackup[] Tiles()
    {
        return SceneObjects.Find("PanelCallingBackup").transform.GetComponentsInChildren<ElementCallingBackup>();
    }

    static ElementCallingBackup Tile(AircraftTypeEnum aircraftType)
    {
        // Array.Find gives null when no tile has that type, so a later Child call on it throws.
        return Array.Find(Tiles(), tile => tile.AircraftType == aircraftType);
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

        UnityEngine.Object.FindObjectOfType<MainButton>().ButtonInitPlayerTest();
        EngineLoop.Tick(EngineLoop.FrameTime);

        // Passes only through UnityEngine.Object's equality, which counts the destroyed old ship
        // as null.
        Assert.True(old == null);
        Assert.Equal(AircraftTypeEnum.TwilightX, player.Aircraft.AircraftType);
        Assert.Equal(new Vector3(0.5f, -2f, 0f), player.Aircraft.transform.localPosition);
        // The wing and the player controller must both follow the new ship's transform, not the
        // destroyed one.
        Assert.Same(player.Aircraft.transform, player.Wing.transform.parent);
        Assert.Same(player.Aircraft.transform, player.playerControllerScript.aircraftTrans);
        Assert.True(player.wingmanMoveScript.wingmanReadyMove);
    }

    [Fact]
    public void CallingBackupTileSwapsInItsShipWithOneLifeAndNoPowerUpsOncePerDayAndLockedShipsToast()
    {
        // The used-item counters are set before Open. The tile swap is then checked to leave one
        // life and main weapon power level 1 regardless of them.
        CacheGame.numItemPowerUpUse = 2;
        CacheGame.numLifeUpUse = 1;
        PlayerInit player = Open("Level1");
        Assert.Equal(8, Tiles().Length);
        Assert.Equal("4", Life());

        ElementCallingBackup unlocked = Tile(AircraftTypeEnum.BataFD);
        Assert.Equal("[FFFFFFFF]1[-]/1", Child(unlocked, "lRemainTimes").GetComponent<UILabel>().text);
        unlocked.OnClickAircraft();
        EngineLoop.Tick(EngineLoop.FrameTime);

        Assert.True(Child(unlocked, "sSelected").activeSelf);
        Assert.True(player.usingAircraftBackup);
        Assert.Equal(AircraftTypeEnum.BataFD, player.Aircraft.AircraftType);
        Assert.Equal(1, player.Aircraft.mainWeaponPowerLevel);
        Assert.Equal("1", Life());
        // CreateItem redraws the tile, whose remaining-use label turns red at 0/1 after the single
        // daily use.
        unlocked.CreateItem(AircraftTypeEnum.BataFD);
        Assert.Equal("[FF0000FF]0[-]/1", Child(unlocked, "lRemainTimes").GetComponent<UILabel>().text);
        // With the selection mark cleared, a second tap on the used tile must keep the same ship
        // and show the use-another toast.
        Child(unlocked, "sSelected").SetActive(false);
        Aircraft backup = player.Aircraft;
        unlocked.OnClickAircraft();
        EngineLoop.Run(0.2f);
        Assert.Same(backup, player.Aircraft);
        Assert.Equal(ScriptLocalization.msg_use_another_aircraft, UnityEngine.Object.FindObjectOfType<NotificationText>().lNotifiButton.text);

        ElementCallingBackup locked = Tile(AircraftTypeEnum.TwilightX);
        Assert.True(Child(locked, "sLock").activeSelf);
        Assert.False(Child(locked, "lRemainTimes").activeSelf);
        // A locked tile hides its remaining-use label and shows sLock. Tapping it keeps the
        // current ship and shows a toast with its own background sprite, parented under the popup
        // manager.
        EngineLoop.Run(1.6f);
        locked.OnClickAircraft();
        EngineLoop.Run(0.2f);
        Assert.Same(backup, player.Aircraft);
        NotificationText toast = UnityEngine.Object.FindObjectOfType<NotificationText>();
        Assert.Equal(ScriptLocalization.notifi_unlock_aircraft_first, toast.lNotifiButton.text);
        Assert.Equal("titler_BG_glow5", toast.sBgNotifiButton.spriteName);
        Assert.Same(PopupManagerDortalor.Instance.transform, toast.transform.parent);
    }
}
