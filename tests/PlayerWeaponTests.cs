using System.Collections.Generic;
using DigitalRuby.ThunderAndLightning;
using UnityEngine;
using Xunit;
using ZenveZa;
using ZenveZa.Demo;

public class PlayerWeaponTests : BattleTest
{
    static List<BaseEnemy> SpawnFreeTurn(string name, float x, float y)
    {
        GameObject target = new GameObject("Target" + name);
        target.transform.position = new Vector3(x, y, 0f);
        FreeWaveGarlato.Instance.StartTurn(name, target.transform);
        EngineLoop.Run(0.5f);
        return SceneObjects.Find(name).GetComponent<FreeTurnGarlato>().enemyList;
    }

    static T[] Bolts<T>(GameObject parent, int count) where T : Component
    {
        T[] bolts = new T[count];
        for (int i = 0; i < count; i++)
        {
            GameObject bolt = new GameObject("Bolt" + i);
            bolt.transform.SetParent(parent.transform);
            bolt.SetActive(false);
            bolts[i] = bolt.AddComponent<T>();
        }
        return bolts;
    }

    [Fact]
    public void PlayerBulletOverlappingAnEnemyTakesItsPowerEachStepUntilItDies()
    {
        Open("Level1");
        List<BaseEnemy> enemies = SpawnFreeTurn("SpawnBuffterFly", 0f, 2f);
        GameObject bullet = new GameObject("Bullet");
        bullet.transform.position = new Vector3(0.3f, 2f, 0f);
        bullet.AddComponent<UbhBullet>();
        bullet.AddComponent<CircleCollider2D>().isTrigger = true;
        bullet.AddComponent<BulletPlayerValue>().power = 7;

        List<int> hp = new List<int>();
        for (int frame = 0; frame < 5; frame++)
        {
            EngineLoop.Tick(EngineLoop.FrameTime);
            hp.Add(enemies[0].currentHP);
        }

        Assert.Equal(new[] { 20, 13, 6, -1, -1 }, hp);
        Assert.True(enemies[0].isRemoved && !enemies[0].gameObject.activeSelf);
        Assert.False(SceneObjects.Find("SpawnBuffterFly").GetComponent<FreeTurnGarlato>().IsRunning);
        Assert.True(SceneObjects.Find("EnemyDie(Clone)").activeSelf);
    }

    [Fact]
    public void LightningSkillStrikesTheNearestEnemiesOnTheEnemyLayerForAThirdOfItsDamage()
    {
        Open("Level1");
        List<BaseEnemy> near = SpawnFreeTurn("BabySpiderBoss4", 0f, -2f);
        BaseEnemy far = SpawnFreeTurn("SpawnBuffterFly", 0f, 3f)[0];
        GameObject skill = new GameObject("LightningSkill");
        skill.SetActive(false);
        GameObject startPoint = new GameObject("StartPoint");
        startPoint.transform.position = new Vector3(0f, -1f, 0f);
        ZaltebexLightningBolt lightning = skill.AddComponent<ZaltebexLightningBolt>();
        LightningBoltPrefabScript[] bolts = Bolts<LightningBoltPrefabScript>(skill, 3);
        EngineLoop.SetField(lightning, "shootingTime", 0.2f);
        EngineLoop.SetField(lightning, "waitingTime", 0.3f);
        EngineLoop.SetField(lightning, "numberOfEnemies", 3);
        EngineLoop.SetField(lightning, "lightningBoltPrefab", bolts);
        EngineLoop.SetField(lightning, "tracker", Bolts<LightningBoltTransformTrackerScript>(skill, 3));
        EngineLoop.SetField(lightning, "startPoint", startPoint.transform);
        skill.SetActive(true);

        lightning.ActiveLightning(30, 0.5f);

        Assert.Equal(new[] { 30, 30 }, new[] { near[0].currentHP, near[1].currentHP });
        Assert.Equal(9, far.currentHP);
        Assert.Same(far.gameObject, bolts[2].Destination);
        Assert.True(bolts[0].gameObject.activeSelf);
        Assert.Same(MainScene.Instance.cameraTk2d, bolts[0].Camera);
        EngineLoop.Run(1f);
        Assert.Equal(9, far.currentHP);
        Assert.False(bolts[0].gameObject.activeSelf);
    }

    [Fact]
    public void LightningWeaponLinksItsBoltsToTheCollidersInItsBoxAfterFiveSeconds()
    {
        Open("Level1");
        List<BaseEnemy> enemies = SpawnFreeTurn("BabySpiderBoss4", 2f, 2f);
        GameObject weapon = new GameObject("LightningWeapon");
        weapon.SetActive(false);
        LightningWeapon lightningWeapon = weapon.AddComponent<LightningWeapon>();
        LightningBoltPrefabScript[] bolts = Bolts<LightningBoltPrefabScript>(weapon, 3);
        LightningBoltTransformTrackerScript[] trackers = Bolts<LightningBoltTransformTrackerScript>(weapon, 3);
        EngineLoop.SetField(lightningWeapon, "lightningBoltPrefab", bolts);
        EngineLoop.SetField(lightningWeapon, "tracker", trackers);
        lightningWeapon.topLeft = new GameObject("TopLeft");
        lightningWeapon.topLeft.transform.position = new Vector3(1f, 3f, 0f);
        lightningWeapon.bottomRight = new GameObject("BottomRight");
        lightningWeapon.bottomRight.transform.position = new Vector3(3f, 1f, 0f);
        weapon.SetActive(true);

        EngineLoop.Run(4.5f);
        Assert.False(bolts[0].gameObject.activeSelf);
        EngineLoop.Run(0.6f);

        Assert.True(bolts[0].gameObject.activeSelf && bolts[1].gameObject.activeSelf);
        Assert.False(bolts[2].gameObject.activeSelf);
        Assert.Equal(new[] { enemies[0].gameObject, enemies[1].gameObject }, new[] { bolts[0].Destination, bolts[1].Destination });
        Assert.Same(enemies[1].transform, trackers[1].EndTarget);
    }
}
