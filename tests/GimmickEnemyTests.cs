using UnityEngine;
using Xunit;
using ZenveZa;
using ZenveZa.Demo;

public class GimmickEnemyTests : BattleTest
{
    static GameObject Prefab(string name)
    {
        GameObject prefab = new GameObject(name);
        EngineLoop.MakePrefab(prefab);
        return prefab;
    }

    static GameObject Explosion(string name)
    {
        GameObject explosion = Prefab(name);
        explosion.AddComponent<ParticleSystem>();
        return explosion;
    }

    [Fact]
    public void BlastBugBombHomesOnThePlayerThenExplodesAndIsReleased()
    {
        PlayerInit player = Open("Level1");
        GameObject bomb = Prefab("Bomb");
        bomb.AddComponent<UbhBullet>();
        BulletBlastBugControll control = bomb.AddComponent<BulletBlastBugControll>();
        control.initialVelocity = 2f;
        control.acceleration = 2f;
        control.speedRotation = 6f;
        control.timeFollow = 1.2f;
        control.timeExplosive = 0.3f;
        control.particleExplosive = Explosion("BombExplosion");
        GameObject bug = new GameObject("BlastBug");
        bug.transform.position = new Vector3(-2f, 3f, 0f);
        CtrMissibleBlastBug shot = bug.AddComponent<CtrMissibleBlastBug>();
        shot.m_bulletPrefab = bomb;
        UbhShotCtrl gun = bug.AddComponent<UbhShotCtrl>();
        gun.m_shotList.Add(new UbhShotCtrl.ShotInfo { m_shotObj = shot });

        gun.StartShotRoutine();
        UbhBullet bullet = Object.FindObjectOfType<UbhBullet>();
        Vector3 playerPosition = player.Aircraft.transform.position;
        float startDistance = (bullet.transform.position - playerPosition).magnitude;
        EngineLoop.Run(1.15f);

        Assert.True((bullet.transform.position - playerPosition).magnitude < startDistance / 2f);
        Assert.Null(SceneObjects.Find("BombExplosion(Clone)"));
        EngineLoop.Run(0.1f);
        GameObject explosion = SceneObjects.Find("BombExplosion(Clone)");
        Assert.True(explosion.GetComponent<ParticleSystem>().isPlaying);
        Assert.True(bullet.gameObject.activeSelf);
        EngineLoop.Run(0.3f);
        Assert.False(bullet.gameObject.activeSelf);
    }

    [Fact]
    public void ButterflyBomberStopsAimsThenDashesAtThePlayerAndExplodes()
    {
        PlayerInit player = Open("Level1");
        player.Aircraft.transform.position = new Vector3(1f, -2f, 0f);
        GameObject target = new GameObject("Target");
        target.transform.position = new Vector3(-1f, 3f, 0f);
        FreeWaveGarlato.Instance.StartTurn("SpawnBuffterFly", target.transform);
        EngineLoop.Tick(EngineLoop.FrameTime);
        ButterflyBombController butterfly = Object.FindObjectOfType<ButterflyBombController>();
        EnemyAction2017 enemy = butterfly.GetComponent<EnemyAction2017>();

        butterfly.StartFindPlayerAction();
        EngineLoop.Run(1.4f);
        Assert.Equal(new Vector3(-1f, 3f, 0f), butterfly.transform.position);
        Assert.NotEqual(Quaternion.identity, butterfly.transform.rotation);
        EngineLoop.Run(1.5f);

        Assert.True(Vector2.Distance(butterfly.transform.position, new Vector3(1f, -2f, 0f)) < 0.2f);
        Assert.Equal("isAttack2", butterfly.animEnemy.lastPlayed);
        Assert.False(enemy.isRemoved);
        EngineLoop.Run(1f);
        Assert.True(SceneObjects.Find("ButterflyExplosion(Clone)").GetComponent<ParticleSystem>().isPlaying);
        Assert.True(enemy.isRemoved);
        Assert.False(butterfly.gameObject.activeSelf);
    }

    [Fact]
    public void CounterBugShieldSoaksPlayerBulletsWithoutHurtingTheBugWhileItIsUp()
    {
        Open("Level1");
        GameObject bug = new GameObject("CounterBug");
        bug.SetActive(false);
        bug.layer = 8;
        bug.AddComponent<CircleCollider2D>().isTrigger = true;
        EnemyAction2017 enemy = bug.AddComponent<EnemyAction2017>();
        enemy.maxHP = 50;
        enemy.currentHP = 50;
        CounterBugShieldControl counterBug = bug.AddComponent<CounterBugShieldControl>();
        EngineLoop.SetField(counterBug, "baseEnemy", enemy);
        counterBug.enemy = enemy;
        counterBug.animEnemy = bug.AddComponent<Animator>();
        GameObject shield = new GameObject("Shield");
        shield.transform.SetParent(bug.transform);
        shield.SetActive(false);
        counterBug.shield = shield.AddComponent<ShieldCollision>();
        counterBug.animShield = shield.AddComponent<Animator>();
        counterBug.timeActiveShield = 1f;
        counterBug.timeShieldLoop = 3f;
        bug.SetActive(true);

        counterBug.ActiveShieldLoop();
        BulletPlayerValue soaked = PlayerBullet(Vector3.zero, 5);
        EngineLoop.Tick(EngineLoop.FrameTime);

        Assert.True(shield.activeSelf);
        Assert.Equal("isShield", counterBug.animEnemy.lastPlayed);
        Assert.Equal(50, enemy.currentHP);
        Assert.False(soaked.gameObject.activeSelf);

        counterBug.isShield = false;
        BulletPlayerValue hurts = PlayerBullet(Vector3.zero, 5);
        EngineLoop.Tick(EngineLoop.FrameTime);

        Assert.Equal(45, enemy.currentHP);
        Assert.False(hurts.gameObject.activeSelf);
    }
}
