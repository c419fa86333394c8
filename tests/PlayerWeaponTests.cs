/*
 * Fires real weapons in Level1 and checks their bullets and targets. Ship and wingman bullet power
 * follows the saved levels, and the first wave must die so the second arrives. The lightning skill
 * and LightningBlade must link bolts to the right enemies, and lasers and the dead zone must treat
 * a baby spider by its position. Enemies come from FreeWaveGarlato turns aimed at a fresh target
 * object, and bullets are matched to their owner through PlayerInitIns.
 */
using System;
using System.Collections.Generic;
using DigitalRuby.ThunderAndLightning;
using UnityEngine;
using Xunit;
using ZenveZa;
using ZenveZa.Demo;

public class PlayerWeaponTests : BattleTest
{
    /// <summary>
    /// Places a new target object, starts the named turn on it, and runs 0.5 seconds so its enemies
    /// appear; the turn object is then found by the same name.
    /// </summary>
    static List<BaseEnemy> SpawnFreeTurn(string name, Vector3 at)
    {
        GameObject target = new GameObject("Target" + name);
        target.transform.position = at;
        FreeWaveGarlato.Instance.StartTurn(name, target.transform);
        EngineLoop.Run(0.5f);
        return SceneObjects.Find(name).GetComponent<FreeTurnGarlato>().enemyList;
    }

    static BulletPlayerValue[] BulletsOf(PlayerInit player)
    {
        return Array.FindAll(UbhObjectPool.instance.GetComponentsInChildren<BulletPlayerValue>(), bullet => bullet.PlayerInitIns == player);
    }

    [Fact]
    public void ShipAndWingmanFireThePowerPlayerInitGaveThemAndTheirBulletsKillTheFirstWaveSoTheSecondComes()
    {
        // Ship level 10 and left wingman level 4 show up directly as bullet powers 10 and 4.
        CacheGame.SetSpaceShipLevel(AircraftTypeEnum.BataFD, 10);
        CacheGame.SetWingManLeftUserSelected((int)WingmanTypeEnum.GatlingGun);
        CacheGame.SetWingmanLevel(WingmanTypeEnum.GatlingGun, 4);
        PlayerInit player = Open("Level1");
        EngineLoop.Run(0.5f);

        BulletPlayerValue[] bullets = BulletsOf(player);
        Assert.All(bullets, bullet => Assert.Equal("PlayerBullet", bullet.tag));
        Assert.Contains(bullets, bullet => bullet.power == 10 && bullet.TypeGunPlayerShotBulletHellInBullet == TypePlaneShot.Aircraft);
        Assert.Contains(bullets, bullet => bullet.power == 4 && bullet.TypeGunPlayerShotBulletHellInBullet == TypePlaneShot.LeftWingman);
        // Ticks at most 600 frames until the wave index leaves 0, so a stuck wave fails the assert
        // instead of looping forever.
        for (int frame = 0; frame < 600 && LevelManagerCore.Instance.currentWave == 0; frame++)
        {
            EngineLoop.Tick(EngineLoop.FrameTime);
        }

        Assert.Equal(1, LevelManagerCore.Instance.currentWave);
        Assert.NotNull(SceneObjects.Find("EnemyDie(Clone)"));
        EngineLoop.Run(0.5f);
        Assert.NotEmpty(SceneObjects.Find("TurnDesignGarlato1").GetComponent<TurnDesignGarlato1>().enemyList);
        Assert.All(UbhObjectPool.instance.GetComponentsInChildren<UbhBullet>(), bullet => Assert.True(bullet.transform.position.y < 12f));
    }

    [Fact]
    public void LightningSkillStrikesTheNearestEnemiesOnTheEnemyLayerForAThirdOfItsDamage()
    {
        Aside(Open("Level1"));
        List<BaseEnemy> near = SpawnFreeTurn("BabySpiderBoss4", new Vector3(0f, -1f, 0f));
        ZaltebexLightningBolt lightning = UnityEngine.Object.FindObjectOfType<ZaltebexLightningBolt>();

        // The skill is given damage 30 and 0.5 seconds. The spiders at (0, -1) keep 30 HP, while
        // the third bolt ends on an enemy of the TurnDesign wave, which drops to 19.
        lightning.ActiveLightning(30, 0.5f);

        LightningBoltPrefabScript[] bolts = lightning.GetComponentsInChildren<LightningBoltPrefabScript>();
        BaseEnemy third = bolts[2].Destination.GetComponent<BaseEnemy>();
        Assert.Equal(new[] { 30, 30 }, new[] { near[0].currentHP, near[1].currentHP });
        Assert.Contains(third, SceneObjects.Find("TurnDesign").GetComponent<TurnDesign>().enemyList);
        Assert.Equal(19, third.currentHP);
        Assert.True(SceneObjects.Find("FxBeforeShoot").activeSelf);
        Assert.Same(MainScene.Instance.cameraTk2d, bolts[0].Camera);
        EngineLoop.Run(1f);
        Assert.Empty(lightning.GetComponentsInChildren<LightningBoltPrefabScript>());
    }

    [Fact]
    public void LightningBladeLinksItsBoltsToUpToThreeEnemiesAheadOfItAfterFiveSeconds()
    {
        CacheGame.SetWingManRightUserSelected((int)WingmanTypeEnum.LightningBlade);
        PlayerInit player = Aside(Open("Level1"));
        EngineLoop.Tick(EngineLoop.FrameTime);
        // A plain collider one unit beyond the spiders shows that the bolts pick only enemies.
        GameObject rock = new GameObject("Rock");
        rock.transform.position = player.RightWingman.transform.position + new Vector3(0f, 3f, 0f);
        rock.AddComponent<BoxCollider2D>();
        List<BaseEnemy> enemies = SpawnFreeTurn("BabySpiderBoss4", player.RightWingman.transform.position + new Vector3(0f, 2f, 0f));

        // One frame, the 0.5 seconds inside SpawnFreeTurn and 4 more seconds still leave no bolts;
        // the next 0.6 seconds cross the five-second mark.
        EngineLoop.Run(4f);
        Assert.Empty(player.RightWingman.GetComponentsInChildren<LightningBoltPrefabScript>());
        EngineLoop.Run(0.6f);

        LightningBoltPrefabScript[] bolts = player.RightWingman.GetComponentsInChildren<LightningBoltPrefabScript>();
        // The bolts go to the two spiders in list order and track their transforms, and the blade
        // fires no regular bullets.
        Assert.Equal(new[] { enemies[0].gameObject, enemies[1].gameObject }, Array.ConvertAll(bolts, bolt => bolt.Destination));
        Assert.Equal(new[] { enemies[0].transform, enemies[1].transform }, Array.ConvertAll(bolts, bolt => bolt.GetComponent<LightningBoltTransformTrackerScript>().EndTarget));
        Assert.DoesNotContain(BulletsOf(player), bullet => bullet.TypeGunPlayerShotBulletHellInBullet == TypePlaneShot.RightWingman);
    }

    [Fact]
    public void LasersHurtABabySpiderOnlyOnScreenAndTheDeadZoneKillsItOffScreen()
    {
        Aside(Open("Level1"));
        List<BaseEnemy> spiders = SpawnFreeTurn("BabySpiderBoss4", new Vector3(2f, 0f, 0f));
        BaseEnemy spider = spiders[0];

        // At x = 2 a laser hit leaves 30 HP, and at x = 4.5 neither the laser nor the dead zone
        // acts.
        spider.GetComponent<EnemyCollisionBase>().LaserOnOnLaserHitTriggeredEnemy();
        Assert.Equal(30, spider.currentHP);
        spider.transform.position = new Vector3(4.5f, 0f, 0f);
        EngineLoop.Tick(EngineLoop.FrameTime);
        spider.GetComponent<EnemyCollisionBase>().LaserOnOnLaserHitTriggeredEnemy();
        Assert.Equal(30, spider.currentHP);
        Assert.False(spider.isRemoved);

        // At x = 7.5 the dead zone removes the spider without changing its HP, so here removal
        // comes from position, not damage.
        spider.transform.position = new Vector3(7.5f, 0f, 0f);
        EngineLoop.Tick(EngineLoop.FrameTime);
        Assert.True(spider.isRemoved);
        Assert.Equal(30, spider.currentHP);
    }
}
