/*
 * Checks scripted bosses that run timed phases. Each test opens Level1 with one boss through Boss
 * and hooks its phase actions with Record. It then runs EngineLoop for set spans and checks the
 * order of actions, the objects they spawn, boss health and the countdown timer. Record's list
 * fills as the loop runs, so it is read only after the ticks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using ZenveZa.Demo;

public class BossPartTwoTests : BattleTest
{
    /// <summary>
    /// Adds a listener to every action of every phase, in phase then action order, that appends the
    /// action's name when it fires. The returned list is the live log.
    /// </summary>
    static List<string> Record(PhaseDataChangeTime[] phaseData)
    {
        List<string> calls = new List<string>();
        foreach (PhaseDataChangeTime phase in phaseData)
        {
            foreach (ActionInPhase action in phase.listActionInPhase)
            {
                // Copied to a local so each listener logs the name its action had when hooked.
                string name = action.actionName;
                action.action.AddListener(() => calls.Add(name));
            }
        }
        return calls;
    }

    [Fact]
    public void MotherFBrainRunsItsGunsSatellitesAndCircleInTurnAndDiesAtZero()
    {
        BossMotherFBrainClanWarAction boss = Boss<BossMotherFBrainClanWarAction>("BossMotherFBrain");
        List<string> calls = Record(boss.phaseData);
        BossMotherFBrainVeTinhToMainGun[] satellites = boss.bossVeTinhTo.listVeTinhTo;
        EngineLoop.Run(3.2f);
        Assert.True(satellites[0].gameObject.activeSelf && satellites[1].gameObject.activeSelf);
        Assert.False(satellites[2].gameObject.activeSelf);
        EngineLoop.Run(4f);
        Assert.True(satellites[0].effectShield.activeSelf);
        EngineLoop.Run(9f);

        Assert.Equal(new[] { "ShootTarget", "ShootVeTinhNho", "ShowShieldVeTinhTo", "ChangeSpeedVeTinhTo", "AddVeTinhTo", "ShootVeTinhNhoSecondGun", "CircleScale" }, calls);
        Assert.True(satellites[2].gameObject.activeSelf && satellites[3].gameObject.activeSelf);
        Assert.Contains(boss.bossCircleScale.transform.position, boss.listPointAround);
        Assert.True(boss.bossCircleScale.gameObject.activeSelf);
        Assert.True(boss.bossCircleScale.circleScaleElement[0].transform.localScale.x > 0f);
        EngineLoop.Run(7f);
        Assert.False(boss.bossCircleScale.gameObject.activeSelf);

        // 100 then 400 power: the first bullet leaves the bar at 0.8, and the second brings the
        // total to 500, after which the boss is removed within 2 s.
        PlayerBullet(boss.transform.position, 100);
        EngineLoop.Tick(EngineLoop.FrameTime);
        Assert.Equal(0.8f, SceneObjects.Find("BossHealbar").transform.Find("Fill").localScale.x);
        PlayerBullet(boss.transform.position, 400);
        EngineLoop.Run(2f);
        Assert.True(boss.isRemoved && !boss.gameObject.activeSelf);
    }

    [Fact]
    public void FireflyPhasesFireItsGunsAndALaserBulletDrawsItsTwoStages()
    {
        BossDomDomClanWarAction boss = Boss<BossDomDomClanWarAction>("BossDomDom");
        List<string> calls = Record(boss.phaseData);
        BossDomDomLaserBullet laser = null;
        int stage1 = 0;
        int stage2 = 0;
        bool carrier = false;
        bool plasma = false;
        // Ticks frame by frame so short-lived minigun bullets, plasma and the laser are seen while
        // they exist. Each flag only ever turns on.
        for (int frame = 0; frame < 22 * 60; frame++)
        {
            EngineLoop.Tick(EngineLoop.FrameTime);
            carrier |= UnityEngine.Object.FindObjectOfType<BossDomDomBulletMiniGun>() != null;
            plasma |= UnityEngine.Object.FindObjectOfType<BossDomDomChuaGunPlasma>() != null;
            // ?? tests the plain reference, so the first laser found is kept for the rest of the
            // loop. The final == null instead uses UnityEngine.Object's comparison, which counts
            // the destroyed laser as null.
            laser = laser ?? UnityEngine.Object.FindObjectOfType<BossDomDomLaserBullet>();
            if (laser != null)
            {
                // Keeps the largest point count each line ever held, because the laser is
                // destroyed by the end of the loop.
                stage1 = Math.Max(stage1, laser.line.positionCount);
                stage2 = Math.Max(stage2, laser.lineStep2.positionCount);
            }
        }

        Assert.Equal(new[] { "ShootTargetDuoi", "ShootMainWeanponCenter", "ShootRau", "ShootMainWeanponLeftRight", "ShootLaserLeftRight", "ShootPlasma" }, calls);
        Assert.True(carrier && plasma);
        Assert.True(stage1 >= 10 && stage2 >= 10);
        Assert.True(laser == null);
    }

    [Fact]
    public void FireflyLaserDrawsAllItsPointsBeforeItsSecondStage()
    {
        Boss<BossDomDomClanWarAction>("BossDomDom");
        BossDomDomLaserBullet laser = null;
        for (int frame = 0; frame < 22 * 60 && laser == null; frame++)
        {
            EngineLoop.Tick(EngineLoop.FrameTime);
            laser = UnityEngine.Object.FindObjectOfType<BossDomDomLaserBullet>();
        }

        int steps = 0;
        // Steps of 0.05 s until the effect shows. 14 steps means it appears between 0.65 s and 0.7
        // s after the laser is first found, and the cap of 30 ends the loop for a laser that never
        // shows it.
        for (; steps < 30 && !laser.effect.gameObject.activeSelf; steps++)
        {
            EngineLoop.Tick(0.05f);
        }
        Assert.Equal(14, steps);
    }

    [Fact]
    public void QueenButterflyLaserKillsAnUnshieldedPlayerSparesAShieldedOneAndSummonsButterflies()
    {
        BossBuomChuaClanWarAction boss = Boss<BossBuomChuaClanWarAction>("BossBuomChua");
        PlayerInit player = AllPlayerManager.Instance.playerCampaign;
        EngineLoop.Run(0.5f);
        boss.M_SplineMove.Stop();

        boss.ShootLaser();
        // An unshielded hit costs one life, shown as "2", and the ship reloads, which has cleared
        // within the next 3 s.
        EngineLoop.Run(3.5f);
        Assert.Equal("2", Life());
        Assert.True(player.Aircraft.aircraftIsReloading);
        EngineLoop.Run(3f);
        Assert.False(player.Aircraft.aircraftIsReloading);

        player.Aircraft.aircraftUsingActiveShield = true;
        boss.M_SplineMove.Stop();
        boss.ShootLaser();
        EngineLoop.Run(4f);
        Assert.Equal("2", Life());

        boss.SpawBuffterfly();
        EngineLoop.Run(0.7f);
        List<ZenveZa.BaseEnemy> butterflies = SceneObjects.Find("SpawnBuffterFly").GetComponent<FreeTurnGarlato>().enemyList;
        Assert.Single(butterflies);
        Assert.Equal(boss.bossSpawnBuffterfly.tranSpawnBaby.position, butterflies[0].transform.position);
    }

    [Fact]
    public void BirdBrainCountsEachPhaseDownThenMovesToTheNextSkillAndTakesDamageOnlyWhilePlaying()
    {
        BossBirdBrainPhaseTime boss = Boss<BossBirdBrainPhaseTime>("BossBirdBrain");
        List<string> calls = Record(boss.phaseData);
        UILabel timer = SceneObjects.Find("TimerBossEvent").GetComponent<UILabel>();
        List<string> shown = new List<string>();
        List<int> phases = new List<int>();
        // Records the timer text and the phase each time the text changes. Entry 0 is whatever
        // shows before the first countdown, so checks start at entry 1.
        for (int frame = 0; frame < 14 * 60; frame++)
        {
            EngineLoop.Tick(EngineLoop.FrameTime);
            if (shown.Count == 0 || shown[shown.Count - 1] != timer.text)
            {
                shown.Add(timer.text);
                phases.Add(boss.phase);
            }
        }

        Assert.Equal(new[] { "ShootSkill1", "ShootSkill2Phase1", "ShootSkill3", "ShootSkill4", "ShootSkill2Phase2" }, calls);
        Assert.Equal(I2.Loc.ScriptLocalization.boss_time.Replace("%{time}", "5"), shown[1]);
        // The third space-separated word, with its trailing s removed, is the seconds left, e.g. 5
        // from the boss_time text. Phase 0 counts 5 to 1, then phase 1 restarts at 5.
        Assert.Equal(new[] { "5", "4", "3", "2", "1", "5", "4" }, shown.GetRange(1, 7).ConvertAll(text => text.Split(' ')[2].TrimEnd('s')));
        Assert.Equal(new[] { 0, 0, 0, 0, 0, 1, 1 }, phases.GetRange(1, 7));

        // In PREPARE the bullet does no damage and stays active. It is then hidden so it cannot
        // hit once GAMEPLAY resumes, which would make the 450 check read 400.
        LevelManagerCore.Instance.GameState = LevelManagerCore.GAMESTATE.PREPARE;
        BulletPlayerValue ignored = PlayerBullet(boss.transform.position, 50);
        EngineLoop.Tick(EngineLoop.FrameTime);
        Assert.Equal(500, boss.currentHP);
        Assert.True(ignored.gameObject.activeSelf);
        ignored.gameObject.SetActive(false);
        LevelManagerCore.Instance.GameState = LevelManagerCore.GAMESTATE.GAMEPLAY;
        PlayerBullet(boss.transform.position, 50);
        EngineLoop.Tick(EngineLoop.FrameTime);
        Assert.Equal(450, boss.currentHP);
    }

    [Fact]
    public void BirdBrainKeepsLoopingItsLastSkillAfterTheLastCountdown()
    {
        BossBirdBrainPhaseTime boss = Boss<BossBirdBrainPhaseTime>("BossBirdBrain");
        // Makes the third phase's first action loop every 1 s before hooking. After the countdowns
        // end, three more calls therefore come in 3 s while the phase stays at 2.
        boss.phaseData[2].listActionInPhase[0].isLoop = true;
        boss.phaseData[2].listActionInPhase[0].timeLoop = 1f;
        List<string> calls = Record(boss.phaseData);
        EngineLoop.Run(20f);
        int looped = calls.Count;

        EngineLoop.Run(3f);
        Assert.Equal(2, boss.phase);
        Assert.Equal(new[] { "ShootSkill2Phase2", "ShootSkill2Phase2", "ShootSkill2Phase2" }, calls.GetRange(looped, calls.Count - looped));
    }
}
