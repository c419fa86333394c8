/*
 * Checks second-wave gimmick enemies in Level1 and the queen's butterfly spawn. The first two
 * tests clear the opening wave by calling Die on each TurnDesign enemy, wait for the next wave,
 * and follow the shielded counter bug and the blast bug. The third starts a butterfly turn toward
 * a set target and follows it to its blast.
 */
using System;
using UnityEngine;
using Xunit;
using ZenveZa;
using ZenveZa.Demo;

public class GimmickEnemyTests : BattleTest
{
    [Fact]
    public void SecondWaveBlastBugFiresHomingBombsAndCounterBugShieldSoaksTheShipsBulletsUntilBothFall()
    {
        PlayerInit player = Open("Level1");
        EngineLoop.Run(1f);
        foreach (BaseEnemy enemy in SceneObjects.Find("TurnDesign").GetComponent<TurnDesign>().enemyList)
        {
            enemy.Die();
        }
        EngineLoop.Run(1.6f);
        CounterBugShieldControl counterBug = UnityEngine.Object.FindObjectOfType<CounterBugShieldControl>();
        BaseEnemy blastBug = SceneObjects.Find("BlastBug(Clone)").GetComponent<BaseEnemy>();
        GameObject bomb = SceneObjects.Find("BlastBugBomb(Clone)");
        Vector3 playerPosition = player.Aircraft.transform.position;
        float startDistance = (bomb.transform.position - playerPosition).magnitude;

        Assert.True(counterBug.isShield && counterBug.shield.gameObject.activeSelf);
        Assert.Contains(UbhObjectPool.instance.GetComponentsInChildren<UbhBullet>(), bullet => bullet.name == "EnemyBullet(Clone)");
        // Over the next 1.2 s the shield keeps HP unchanged while the homing bomb closes on where
        // the ship stood and the blast-bug explosion plays. 1 s later the shield is down and HP
        // has fallen.
        int shieldedHP = counterBug.enemy.currentHP;
        EngineLoop.Run(1.2f);
        Assert.Equal(shieldedHP, counterBug.enemy.currentHP);
        Assert.True((bomb.transform.position - playerPosition).magnitude < startDistance);
        Assert.True(SceneObjects.Find("BlastBugExplosion(Clone)").GetComponent<ParticleSystem>().isPlaying);
        EngineLoop.Run(1f);
        Assert.False(counterBug.isShield || counterBug.shield.gameObject.activeSelf);
        Assert.True(counterBug.enemy.currentHP < shieldedHP);

        // Waits up to 900 frames for the blast bug to be removed. Both enemies must end removed at
        // 0 HP or below, with no bullet spawned by the test.
        for (int frame = 0; frame < 900 && !blastBug.isRemoved; frame++)
        {
            EngineLoop.Tick(EngineLoop.FrameTime);
        }
        Assert.True(counterBug.enemy.isRemoved && counterBug.enemy.currentHP <= 0);
        Assert.True(blastBug.isRemoved && blastBug.currentHP <= 0);
    }

    [Fact]
    public void CounterBugTakesASmallBirdsPowerOnceItsShieldIsDown()
    {
        Aside(Open("Level1"));
        EngineLoop.Run(1f);
        foreach (BaseEnemy enemy in SceneObjects.Find("TurnDesign").GetComponent<TurnDesign>().enemyList)
        {
            enemy.Die();
        }
        // 1 + 3.8 = 4.8 s, the same moment at which the first test finds the shield down (1 + 1.6
        // + 1.2 + 1).
        EngineLoop.Run(3.8f);
        CounterBugShieldControl counterBug = UnityEngine.Object.FindObjectOfType<CounterBugShieldControl>();
        Assert.False(counterBug.isShield);
        int hp = counterBug.enemy.currentHP;

        GameObject bird = new GameObject("SmallBird");
        bird.tag = "Wing2SmallBird";
        bird.transform.position = counterBug.transform.position;
        bird.AddComponent<CircleCollider2D>().isTrigger = true;
        // A trigger object tagged Wing2SmallBird with power 7 is placed on the counter bug, and
        // one tick later its HP is exactly 7 lower.
        bird.AddComponent<Wing2SmallBird>().power = 7;
        EngineLoop.Tick(EngineLoop.FrameTime);
        Assert.Equal(hp - 7, counterBug.enemy.currentHP);
    }

    [Fact]
    public void ButterflyBomberSummonedByTheQueenStopsAimsThenDashesAtThePlayerAndExplodes()
    {
        PlayerInit player = Open("Level1");
        player.Aircraft.transform.position = new Vector3(1f, -2f, 0f);
        GameObject target = new GameObject("Target");
        target.transform.position = new Vector3(-1f, 3f, 0f);
        // The target transform passed to StartTurn is where the butterfly stops, as checked at 1.9
        // s.
        FreeWaveGarlato.Instance.StartTurn("SpawnBuffterFly", target.transform);
        EngineLoop.Tick(EngineLoop.FrameTime);
        ButterflyBombController butterfly = UnityEngine.Object.FindObjectOfType<ButterflyBombController>();
        EnemyAction2017 enemy = butterfly.GetComponent<EnemyAction2017>();

        EngineLoop.Run(1.9f);
        Assert.Equal(new Vector3(-1f, 3f, 0f), butterfly.transform.position);
        Assert.NotEqual(Quaternion.identity, butterfly.transform.rotation);
        EngineLoop.Run(1.5f);

        // Vector2.Distance drops z. 1.5 s later the butterfly sits within 0.2 of the ship's set
        // spot, still alive and on isAttack2, and it explodes within the next second.
        Assert.True(Vector2.Distance(butterfly.transform.position, new Vector3(1f, -2f, 0f)) < 0.2f);
        Assert.Equal("isAttack2", butterfly.animEnemy.lastPlayed);
        Assert.False(enemy.isRemoved);
        EngineLoop.Run(1f);
        Assert.True(SceneObjects.Find("ButterflyExplosion(Clone)").GetComponent<ParticleSystem>().isPlaying);
        Assert.True(enemy.isRemoved);
        Assert.False(butterfly.gameObject.activeSelf);
    }
}
