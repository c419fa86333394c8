/*
 * Drives the Level1 scene frame by frame through EngineLoop and checks how enemy waves spawn and
 * hand over to one another. The three tests cover a scripted wave followed by a Garlato turn, a
 * Garlato turn mixing two mini-turn start modes, and a free turn started by name.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using ZenveZa;
using ZenveZa.Demo;

public class WaveTests : BattleTest
{
    [Fact]
    public void FirstWaveSpawnsAtItsOffsetsWithTheFirstPropertyAndTheNextWaveStartsWhenItHasGone()
    {
        Aside(Open("Level1"));
        TurnDesign turn = Object.FindObjectOfType<TurnDesign>();
        TurnDesignGarlato1 nextTurn = Object.FindObjectOfType<TurnDesignGarlato1>();
        List<Vector3> spawnedAt = new List<Vector3>();
        // Stops after 120 frames or once three enemies exist. Each enemy's position is recorded on
        // the first frame it appears in enemyList, before it has moved along its spline.
        for (int frame = 0; frame < 120 && spawnedAt.Count < 3; frame++)
        {
            EngineLoop.Tick(EngineLoop.FrameTime);
            for (int i = spawnedAt.Count; i < turn.enemyList.Count; i++)
            {
                spawnedAt.Add(turn.enemyList[i].transform.position);
            }
        }

        Assert.Equal(new[] { new Vector3(-1f, 4f, 0f), new Vector3(0f, 4f, 0f), new Vector3(1f, 4f, 0f) }, spawnedAt);
        Assert.All(turn.enemyList, enemy => Assert.Equal(30, enemy.currentHP));
        Assert.All(turn.enemyList, enemy => Assert.Equal(2f, enemy.M_SplineMove.speed));
        BaseEnemy last = turn.enemyList[2];
        Vector3 before = last.transform.position;
        EngineLoop.Run(0.25f);
        // At speed 2 for 0.25 s the enemy covers about 0.5 units. The ±0.05 band absorbs
        // frame-step rounding.
        Assert.InRange((last.transform.position - before).magnitude, 0.45f, 0.55f);
        // The next turn must still be empty while any enemy of the first wave is alive.
        Assert.Empty(nextTurn.enemyList);

        foreach (BaseEnemy enemy in turn.enemyList)
        {
            enemy.Die();
        }
        // Gives the handover 0.6 s to happen once the last enemy has died.
        EngineLoop.Run(0.6f);

        Assert.False(turn.IsRunning);
        Assert.Equal(1, LevelManagerCore.Instance.currentWave);
        Assert.Equal(2, nextTurn.enemyList.Count);
        Assert.All(nextTurn.enemyList, enemy => Assert.True(enemy.gameObject.activeInHierarchy));
    }

    [Fact]
    public void GarlatoTurnSpawnsEachMiniTurnByItsOwnStartMode()
    {
        Aside(Open("Level1"));
        TurnDesignGarlato1 wave = Object.FindObjectOfType<TurnDesignGarlato1>();
        // Works on a clone so the scene's own turn keeps its mini-turn list unchanged.
        TurnDesignGarlato1 turn = Object.Instantiate(wave, wave.transform.parent);
        MiniTurnLevelInGame byNumber = turn.listMiniTurn[0];
        MiniTurnLevelInGame byPosition = new MiniTurnLevelInGame { enemyPrefab = byNumber.enemyPrefab, enemyStartByNumber = false, enemyStartByPosition = true, startPosition = new List<Vector2> { new Vector2(1f, 0f), new Vector2(-1f, 0f) } };
        turn.listMiniTurn = new[] { byNumber, byPosition };
        EngineLoop.Tick(EngineLoop.FrameTime);
        turn.StartCountDelayTurn();
        EngineLoop.Run(3f);

        // Two enemies come from each mini-turn: the by-number one and the two start positions.
        Assert.Equal(4, turn.enemyList.Count);
        // The list is expected to be consumed as enemies spawn, one entry per enemy.
        Assert.Empty(byPosition.startPosition);
    }

    [Fact]
    public void FreeTurnSpawnsAtItsTargetAndRefusesToStartWhileRunning()
    {
        Open("Level1");
        GameObject target = new GameObject("Target");
        target.transform.position = new Vector3(2f, 1f, 0f);
        FreeTurnGarlato turn = SceneObjects.Find("BabySpiderBoss4").GetComponent<FreeTurnGarlato>();

        FreeWaveGarlato.Instance.StartTurn("BabySpiderBoss4", target.transform);
        EngineLoop.Run(0.5f);
        // Issued while the first start is still running, so it must not add enemies.
        FreeWaveGarlato.Instance.StartTurn("BabySpiderBoss4", target.transform);
        EngineLoop.Run(0.5f);

        Assert.True(turn.IsRunning);
        Assert.Equal(2, turn.enemyList.Count);
        Assert.All(turn.enemyList, enemy => Assert.Equal(new Vector3(2f, 1f, 0f), enemy.transform.position));
        Assert.Equal(2, turn.GetComponentsInChildren<BaseEnemy>().Length);

        turn.enemyList[0].Die();
        turn.enemyList[1].Die();
        // Checked without ticking the engine, so the turn must stop as soon as its last enemy
        // dies.
        Assert.False(turn.IsRunning);
    }
}
