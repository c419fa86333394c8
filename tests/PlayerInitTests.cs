/*
 * Opens battle levels through BattleTest and checks how PlayerInit builds the ship, wingmen and
 * wing from saved selections, ranks and levels. It also checks how lives, skill uses and coin
 * bonus follow the mode and purchases. Campaign lives are 3 plus life-ups, the premium pack adds
 * 2, the tutorial gives 999 and PvP fixes 3. A 2v2 teammate is built from a JSON profile, drawn
 * translucent, fires bullets with power 0, and takes power-ups from the UDP message.
 */
using System;
using com.ootii.Messages;
using Mp.Pvp;
using UnityEngine;
using Xunit;

public class PlayerInitTests : BattleTest
{
    [Fact]
    public void CampaignLevelBuildsTheSelectedShipWithItsLevelsPowerUpsAndLives()
    {
        CacheGame.SetSpaceShipUserSelected((int)AircraftTypeEnum.MacBird);
        CacheGame.SetSpaceShipRank(AircraftTypeEnum.MacBird, Rank.S);
        CacheGame.SetSpaceShipLevel(AircraftTypeEnum.MacBird, 25);
        CacheGame.SetWingManLeftUserSelected((int)WingmanTypeEnum.Lazer);
        CacheGame.SetWingmanRank(WingmanTypeEnum.Lazer, Rank.A);
        CacheGame.SetWingmanLevel(WingmanTypeEnum.Lazer, 7);
        CacheGame.SetWingManRightUserSelected((int)WingmanTypeEnum.Splasher);
        CacheGame.SetWingmanLevel(WingmanTypeEnum.Splasher, 9);
        CacheGame.SetWingUserSelected((int)WingTypeEnum.WingOfRedemption);
        CacheGame.SetWingRank(WingTypeEnum.WingOfRedemption, Rank.B);
        CacheGame.SetWingLevel(WingTypeEnum.WingOfRedemption, 12);
        // One power-up and one life-up: all five weapon levels become 25 plus
        // GetNumLevelAdd_When_GetPowerUp, and lives read 4.
        CacheGame.numItemPowerUpUse = 1;
        CacheGame.numLifeUpUse = 1;

        PlayerInit player = Open("Level3");

        Aircraft aircraft = player.Aircraft;
        Assert.Equal(AircraftTypeEnum.MacBird, aircraft.AircraftType);
        Assert.Equal(Rank.S, aircraft.rank);
        int levels = 25 + CacheFireBase.GetNumLevelAdd_When_GetPowerUp;
        Assert.Equal(new[] { levels, levels, levels, levels, levels }, new[]
        {
            aircraft.mainWeaponPowerLevel, aircraft.mainWeaponQuantityLevel, aircraft.mainWeaponSpeedLevel,
            aircraft.secondWeaponPowerLevel, aircraft.secondWeaponSpeedLevel
        });
        Assert.Equal(WingmanTypeEnum.Lazer, player.LeftWingman.WingmanType);
        Assert.Equal(Rank.A, player.LeftWingman.rank);
        Assert.Equal(7, player.LeftWingman.powerLevel);
        Assert.Equal(WingmanTypeEnum.Splasher, player.RightWingman.WingmanType);
        Assert.Equal(9, player.RightWingman.powerLevel);
        // The wing is parented to the aircraft.
        Assert.Same(aircraft.transform, player.Wing.transform.parent);
        Assert.Equal(WingTypeEnum.WingOfRedemption, player.Wing.WingType);
        Assert.Equal(12, player.Wing.powerLevel);
        Assert.Equal("4", Life());
        Assert.Equal("3", SceneObjects.Find("SkillNumber").GetComponent<UILabel>().text);
        Assert.True(SceneObjects.Find("BtnWingSkill").activeSelf);

        // After one frame the wingmen sit one unit to each side: a ship at (2, -3) puts them at
        // (1, -3) and (3, -3).
        aircraft.transform.position = new Vector3(2f, -3f, 0f);
        EngineLoop.Tick(EngineLoop.FrameTime);
        Assert.Equal(new Vector3(1f, -3f, 0f), player.LeftWingman.transform.position);
        Assert.Equal(new Vector3(3f, -3f, 0f), player.RightWingman.transform.position);
    }

    [Fact]
    public void TutorialFliesTwilightXAtSSWithNineHundredNinetyNineLives()
    {
        // The tutorial ignores the two life-ups and flies TwilightX at SS with its own wingmen.
        CacheGame.numLifeUpUse = 2;

        PlayerInit player = Open(GameData.LEVEL_TUTORIAL);

        Assert.Equal(AircraftTypeEnum.TwilightX, player.Aircraft.AircraftType);
        Assert.Equal(Rank.SS, player.Aircraft.rank);
        Assert.Equal(WingmanTypeEnum.HomingMissile, player.LeftWingman.WingmanType);
        Assert.Equal(WingmanTypeEnum.AutoGatlingGun, player.RightWingman.WingmanType);
        Assert.Equal("999", Life());
    }

    [Fact]
    public void PremiumPackAddsTwoLivesAndRoyalSubscriptionASkillAndCoins()
    {
        // No ship is selected, so BataFD flies. The premium pack takes lives from 3 to 5, and the
        // Royal subscription adds one skill use over the sheet value and a 0.3 coin bonus. With no
        // wing, the wing skill button is hidden.
        PlayerPrefs.SetInt("AlreadyPurchasePremiumPack", 1);
        HomeInitData.isRoyalPackSubscribed = true;

        PlayerInit player = Open("Level1");

        Assert.Equal("5", Life());
        Assert.Equal(AircraftSheet.Get((int)AircraftTypeEnum.BataFD).using_skill_number + 1, player.Aircraft.usingSkillNumber);
        Assert.Equal(0.3f, player.CoinPercentBonus);
        Assert.Null(player.Wing);
        Assert.False(SceneObjects.Find("BtnWingSkill").activeSelf);
    }

    [Fact]
    public void PvpGivesThreeLivesNoPowerUpsAndRefusesALifeGain()
    {
        // PvP ignores the pack, the subscription, the two power-ups and the two life-ups: the
        // player gets 3 lives, power level 1 and no coin bonus.
        GameContext.modeGamePlay = GameContext.ModeGamePlay.pvp;
        PlayerPrefs.SetInt("AlreadyPurchasePremiumPack", 1);
        HomeInitData.isRoyalPackSubscribed = true;
        CacheGame.numItemPowerUpUse = 2;
        CacheGame.numLifeUpUse = 2;

        PlayerInit player = Open("Level1");

        Assert.Equal("3", Life());
        Assert.Equal(1, player.Aircraft.mainWeaponPowerLevel);
        Assert.Equal(0f, player.CoinPercentBonus);
        // A life gain is refused at 3 lives, while a loss goes through.
        player.ChangeNumberLife(1);
        Assert.Equal("3", Life());
        player.ChangeNumberLife(-1);
        Assert.Equal("2", Life());
    }

    [Fact]
    public void TeammateFliesTheHighestShipOfItsProfileAsAGhostAndTakesUdpPowerUps()
    {
        GameContext.modeGamePlay = GameContext.ModeGamePlay.PVP2vs2;
        // The ship entry with rank 5, the highest in listRankPlane, wins over entries with levels
        // up to 90, and its level 3 becomes the main weapon power level.
        CachePvp.MyTeamate = new Player
        {
            data = "{\"listRankPlane\":[5,0,1,0,0,2,4,4,4,1],\"listLevelPlane\":[3,0,9,0,0,40,80,60,90,5],"
                + "\"listRankWingman\":[1,3,3,0,2,0,0],\"listLevelWingmanNew\":[4,20,30,0,15,0,0],"
                + "\"listRankWing\":[0,2,1],\"listLevelWing\":[0,11,25]}"
        };

        Open("Level1");

        PlayerInit teammate = AllPlayerManager.Instance.playerCoop;
        Assert.Equal(AircraftTypeEnum.BataFD, teammate.Aircraft.AircraftType);
        Assert.Equal(Rank.SS, teammate.Aircraft.rank);
        Assert.Equal(3, teammate.Aircraft.mainWeaponPowerLevel);
        Assert.Equal(0.66f, teammate.Aircraft.GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(WingmanTypeEnum.Lazer, teammate.LeftWingman.WingmanType);
        Assert.Equal(30, teammate.LeftWingman.powerLevel);
        Assert.Equal(WingmanTypeEnum.AutoGatlingGun, teammate.RightWingman.WingmanType);
        // For wings, the rank 2 entry at level 11 likewise wins over the rank 1 entry at level 25.
        Assert.Equal(WingTypeEnum.WingOfRedemption, teammate.Wing.WingType);
        Assert.Equal(11, teammate.Wing.powerLevel);
        // After 0.3 seconds the teammate has bullets in the pool, each with power 0 and half
        // alpha.
        EngineLoop.Run(0.3f);
        BulletPlayerValue ghost = Array.Find(UbhObjectPool.instance.GetComponentsInChildren<BulletPlayerValue>(), bullet => bullet.PlayerInitIns == teammate);
        Assert.Equal(0, ghost.power);
        Assert.Equal(0.5f, ghost.spriteBulletIns.color.a);

        // Sends 5 with no delay: the teammate's main power and second speed go from 3 to 8, while
        // the local player stays at 1.
        MessageDispatcher.SendMessage(null, EventName.UDP.AddPowerUp.ToString(), 5, 0f);

        Assert.Equal(8, teammate.Aircraft.mainWeaponPowerLevel);
        Assert.Equal(8, teammate.Aircraft.secondWeaponSpeedLevel);
        Assert.Equal(1, AllPlayerManager.Instance.playerCampaign.Aircraft.mainWeaponPowerLevel);
    }
}
