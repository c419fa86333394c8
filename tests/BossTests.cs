/*
 * Checks bosses and their bullets by ticking EngineLoop and reading the scene. Boss opens Level1
 * with the named boss, PlayerBullet spawns hits, BulletsInFlight samples enemy bullets from the
 * Ubh pool, and Angle turns their rotation into whole degrees. Tests cover shield cores, phase
 * order and timing, health bars and death delays, meteors, missiles and the angel's weapons.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using ZenveZa;
using ZenveZa.Demo;

public class BossTests : BattleTest
{
    /// <summary>
    /// Recovers the angle of a rotation about z only: such a quaternion has z = sin(θ/2) and w =
    /// cos(θ/2), so 2·atan2(z, w) is θ. For 90°, atan2(0.707, 0.707) = 45°, doubled to 90. The x
    /// and y parts are ignored.
    /// </summary>
    static float Angle(Quaternion rotation)
    {
        float angle = (float)(2.0 * Math.Atan2(rotation.z, rotation.w) * 180.0 / Math.PI);
        // Adding 360 then taking the remainder maps the (-360, 360] result into [0, 360), so -40
        // becomes 320. Rounding comes after, so 359.6 gives 360, not 0.
        return (float)Math.Round((angle + 360f) % 360f);
    }

    static UbhBullet[] BulletsInFlight()
    {
        // Skips bullets not yet fired and the PlayerBullet objects, which also carry a UbhBullet.
        // GetComponentsInChildren without includeInactive also skips inactive pooled ones.
        return Array.FindAll(UbhObjectPool.instance.GetComponentsInChildren<UbhBullet>(), bullet => bullet.m_shooting && !bullet.CompareTag("PlayerBullet"));
    }

    [Fact]
    public void SummerShieldCoresTakeBulletsTurnTheirShieldsAsTheyDieAndTheBossLeavesAfterTheLast()
    {
        BossEventSummerAction boss = Boss<BossEventSummerAction>("BossEventSummer");
        BossEventSummerSheildController controller = UnityEngine.Object.FindObjectOfType<BossEventSummerSheildController>();
        BossEventSummerShieldCore[] cores = controller.shieldCore;
        EngineLoop.Run(2f);

        // Core 0 loses 10, going from 40 to 30 for a 0.75 fill. Core 1 still holds its shield, so
        // its HP stays 40 while the bullet is still spent.
        PlayerBullet(cores[0].transform.position, 10);
        BulletPlayerValue soaked = PlayerBullet(cores[1].transform.position, 10);
        EngineLoop.Tick(EngineLoop.FrameTime);
        Assert.Equal(30, cores[0].curHpShieldCore);
        Assert.Equal(0.75f, cores[0].enemyHpBarIns.transform.Find("Fill").localScale.x);
        Assert.Equal(40, cores[1].curHpShieldCore);
        Assert.False(soaked.gameObject.activeSelf);

        // Killing a core drops a power-up and opens the next one: its collider turns on and its
        // shield off, while later cores stay shielded.
        PlayerBullet(cores[0].transform.position, 30);
        EngineLoop.Tick(EngineLoop.FrameTime);
        Assert.False(cores[0].gameObject.activeSelf);
        Assert.NotNull(SceneObjects.Find("PowerUpItem(Clone)"));
        Assert.True(cores[1].collider.enabled && !cores[1].shield.gameObject.activeSelf);
        Assert.True(!cores[2].collider.enabled && cores[2].shield.gameObject.activeSelf);

        PlayerBullet(cores[1].transform.position, 40);
        EngineLoop.Tick(EngineLoop.FrameTime);
        Assert.True(cores[2].collider.enabled && !cores[2].shield.gameObject.activeSelf);

        // After the last core the boss resets its time, switches to speedGoOutMap and climbs about
        // 3 units in 0.5 s before it is removed.
        PlayerBullet(cores[2].transform.position, 40);
        EngineLoop.Tick(EngineLoop.FrameTime);
        Assert.Equal(0f, boss.time);
        Assert.Equal(boss.speedGoOutMap, boss.M_SplineMove.speed);
        Assert.True(controller.particleSmoke[0].isPlaying);
        float y = boss.transform.position.y;
        EngineLoop.Run(0.5f);
        Assert.InRange(boss.transform.position.y - y, 2.9f, 3.1f);
        EngineLoop.Run(1f);
        Assert.True(boss.isRemoved && !boss.gameObject.activeSelf);
    }

    [Fact]
    public void BeetlePhasesRunTheirActionsInOrderForTheirTimeLoopingAndFiringTheirGuns()
    {
        BossBoLanCutClanWarAction boss = Boss<BossBoLanCutClanWarAction>("BossBoLanCut");
        List<string> calls = new List<string>();
        List<float> times = new List<float>();
        // Logs each action with Time.time, so the gaps between calls can be checked and not just
        // their order.
        foreach (PhaseDataChangeTime phase in boss.phaseData)
        {
            foreach (ActionInPhase action in phase.listActionInPhase)
            {
                string name = action.actionName;
                action.action.AddListener(() =>
                {
                    calls.Add(name);
                    times.Add(Time.time);
                });
            }
        }
        HashSet<float> angles = new HashSet<float>();
        bool meteor = false;
        // Samples every frame: each in-flight enemy bullet adds its rounded angle, and the meteor
        // flag turns on once a Meteor(Clone) flies.
        for (int frame = 0; frame < 20 * 60; frame++)
        {
            EngineLoop.Tick(EngineLoop.FrameTime);
            foreach (UbhBullet bullet in BulletsInFlight())
            {
                angles.Add(Angle(bullet.transform.rotation));
                meteor |= bullet.name == "Meteor(Clone)";
            }
        }

        Assert.Equal(new[] { "ShootMainWeaponCenter", "ShootMainWeaponLeftRight", "ShootMainWeaponHead", "ShootMainWeaponLeftRight", "ShootPlasma", "ShootBulletSole", "ShootSpitFire" }, calls);
        // Expected seconds after the first call, each within ±0.1 s; for example, the fifth
        // action, ShootPlasma, fires 8 s after ShootMainWeaponCenter.
        float[] expected = { 0f, 2f, 4f, 5f, 8f, 10f, 12f };
        for (int i = 0; i < expected.Length; i++)
        {
            Assert.InRange(times[i] - times[0], expected[i] - 0.1f, expected[i] + 0.1f);
        }
        Assert.Equal(1, boss.phase);
        Assert.True(meteor);
        // Superset requires every listed angle to have been seen at least once; other angles may
        // appear too.
        Assert.Superset(new HashSet<float> { 90f, 150f, 160f, 170f, 190f, 200f, 210f, 270f }, angles);
    }

    [Fact]
    public void BeetleHealthBarFallsWithPlayerBulletsAndTheBossDiesOneSecondEightAfterZero()
    {
        BossBoLanCutClanWarAction boss = Boss<BossBoLanCutClanWarAction>("BossBoLanCut");
        Transform healbarFill = SceneObjects.Find("BossHealbar").transform.Find("Fill");
        EngineLoop.Run(2f);

        // 500 HP less 100 gives 400 and a 0.8 fill. The sprite's green drops to 0.45 on the hit
        // and is back to 1 within 0.2 s.
        PlayerBullet(boss.transform.position, 100);
        EngineLoop.Tick(EngineLoop.FrameTime);
        Assert.Equal(400, boss.currentHP);
        Assert.Equal(0.8f, healbarFill.localScale.x);
        SpriteRenderer sprite = boss.GetComponent<BossBoLanCutCollision>().spr;
        Assert.Equal(0.45f, sprite.color.g);
        EngineLoop.Run(0.2f);
        Assert.Equal(1f, sprite.color.g);

        // Death starts in the same frame: effect on, bar hidden, collider off. Removal comes
        // between 1.7 s and 1.9 s later.
        PlayerBullet(boss.transform.position, 400);
        EngineLoop.Tick(EngineLoop.FrameTime);
        Assert.True(boss.bossFx);
        Assert.False(SceneObjects.Find("BossHealbar").activeSelf);
        Assert.False(boss.GetComponent<CircleCollider2D>().enabled);
        Assert.True(SceneObjects.Find("BossDie(Clone)").GetComponent<ParticleSystem>().isPlaying);
        EngineLoop.Run(1.7f);
        Assert.True(boss.gameObject.activeSelf);
        EngineLoop.Run(0.2f);
        Assert.True(boss.isRemoved && !boss.gameObject.activeSelf);
    }

    [Fact]
    public void BeetleMeteorCanBeShotDownAndBursts()
    {
        Boss<BossBoLanCutClanWarAction>("BossBoLanCut");
        UbhBullet meteor = null;
        // Polls each frame, up to 360 frames, for the first meteor in flight. If none comes,
        // meteor stays null and the next line throws.
        for (int frame = 0; frame < 6 * 60 && meteor == null; frame++)
        {
            EngineLoop.Tick(EngineLoop.FrameTime);
            meteor = Array.Find(BulletsInFlight(), bullet => bullet.name == "Meteor(Clone)");
        }
        Assert.Equal(30, meteor.GetComponent<EnemyAction2017>().currentHP);

        // Two 30-power bullets hit a 30-HP meteor. It bursts into four bullets within 0.2 units of
        // where it was, then is gone within 0.2 s.
        PlayerBullet(meteor.transform.position, 30);
        PlayerBullet(meteor.transform.position, 30);
        EngineLoop.Tick(EngineLoop.FrameTime);
        Vector3 burstAt = meteor.transform.position;
        Assert.Equal(4, Array.FindAll(BulletsInFlight(), bullet => bullet != meteor && (bullet.transform.position - burstAt).magnitude < 0.2f).Length);
        Assert.True(SceneObjects.Find("MeteorExplosion(Clone)").GetComponent<ParticleSystem>().isPlaying);
        EngineLoop.Run(0.2f);
        Assert.False(meteor.gameObject.activeSelf);
    }

    [Fact]
    public void SpiderCrabRunsItsPhasesWithBabySpidersRandomRainAndMissiles()
    {
        BossNhenCuaClanWarAction boss = Boss<BossNhenCuaClanWarAction>("BossNhenCua");
        FreeTurnGarlato babyTurn = SceneObjects.Find("BabySpiderBoss4").GetComponent<FreeTurnGarlato>();
        PlayerInit player = AllPlayerManager.Instance.playerCampaign;
        bool rain = false;
        float missileDistance = float.MaxValue;
        for (int frame = 0; frame < 20 * 60; frame++)
        {
            EngineLoop.Tick(EngineLoop.FrameTime);
            foreach (UbhBullet bullet in BulletsInFlight())
            {
                // Rain means a plain enemy bullet seen above y = 4.5. The missile check keeps the
                // closest any missile came to the ship over the run.
                rain |= bullet.transform.position.y > 4.5f && bullet.name == "EnemyBullet(Clone)";
            }
            foreach (BossNhenCuaBulletMissileControll missile in UbhObjectPool.instance.GetComponentsInChildren<BossNhenCuaBulletMissileControll>())
            {
                missileDistance = Math.Min(missileDistance, (missile.transform.position - player.Aircraft.transform.position).magnitude);
            }
        }

        Assert.Equal(1, boss.phase);
        Assert.Equal(2, babyTurn.enemyList.Count);
        Assert.True(rain);
        Assert.True(missileDistance < 1f);

        BaseEnemy baby = babyTurn.enemyList[0];
        PlayerBullet(baby.transform.position, 1);
        EngineLoop.Tick(EngineLoop.FrameTime);
        Assert.Equal(30, baby.currentHP);
    }

    [Fact]
    public void SpiderCrabMissileFliesOnWhenThePlayerIsGone()
    {
        Boss<BossNhenCuaClanWarAction>("BossNhenCua");
        SceneObjects.Find("GunMissile").GetComponent<UbhShotCtrl>().StartShotRoutine();
        EngineLoop.Run(0.5f);
        BossNhenCuaBulletMissileControll missile = UbhObjectPool.instance.GetComponentsInChildren<BossNhenCuaBulletMissileControll>()[0];
        // The ship is switched off after the missile is out, and the missile must still move over
        // 1 unit in the next 0.5 s.
        AllPlayerManager.Instance.playerCampaign.Aircraft.gameObject.SetActive(false);
        Vector3 at = missile.transform.position;

        EngineLoop.Run(0.5f);
        Assert.True((missile.transform.position - at).magnitude > 1f);
    }

    [Fact]
    public void AngelWeaponsFireWhenTheirStepIsCalledAndTheArrowSweepsLeftThenRight()
    {
        BossThienSuClanWarAction boss = Boss<BossThienSuClanWarAction>("BossThienSu");
        boss.M_SplineMove.Stop();
        Transform laser = boss.bossArrowGun.tweenRotLaser.transform;
        // Each weapon call is checked only by a rise in the count of enemy bullets in flight after
        // its wait.
        int fired = BulletsInFlight().Length;

        boss.ShootAmingWeapon();
        EngineLoop.Run(0.7f);
        Assert.True(BulletsInFlight().Length > fired);
        fired = BulletsInFlight().Length;
        boss.ShootBoomerang();
        EngineLoop.Run(0.4f);
        Assert.True(BulletsInFlight().Length > fired);
        fired = BulletsInFlight().Length;
        boss.ShootBoomerangRandom();
        EngineLoop.Run(0.7f);
        Assert.True(BulletsInFlight().Length > fired);

        boss.ShootArrow();
        EngineLoop.Run(4.6f);
        // 320 is the arrow laser turned to -40. After 2 s it is back at 0, and the second
        // ShootArrow ends at 40, the other side, with a BoomerangRain spawned.
        Assert.Equal(320f, Angle(laser.localRotation));
        Assert.Contains(BulletsInFlight(), bullet => Angle(bullet.transform.rotation) >= 140f && Angle(bullet.transform.rotation) < 160f);
        EngineLoop.Run(2f);
        Assert.Equal(0f, Angle(laser.localRotation));
        boss.ShootArrow();
        EngineLoop.Run(4.6f);
        Assert.Equal(40f, Angle(laser.localRotation));
        Assert.NotNull(SceneObjects.Find("BoomerangRain(Clone)"));
    }
}
