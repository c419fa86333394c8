/*
 * Spawns enemies from a list of MiniTurnLevelInGame entries, each counted either by a number or by
 * a list of start offsets, and can change the background scroll speed when the turn begins. Start
 * adds up the spawns for each entry. BeginTurn's callback spawns from the current entry, copies
 * that entry's path, speed, pause and sync settings onto the enemy's EnemyData, then decrements or
 * uses up the entry and moves on. After that, BeginTurn asks the ChangeBackground singleton for
 * new speeds.
 */
#pragma warning disable 0618

using System;
using System.Collections.Generic;
using System.Linq;
using PathologicalGames;
using SWS;
using UnityEngine;
using ZenveZa;
using Sirenix.OdinInspector;

/// <summary>
/// These values are passed unchanged to ChangeBackground.SetSpeedMoveBackGround; nothing happens
/// unless changeSpeedCamera is ticked.
/// </summary>
[System.Serializable]
public class ChangeDurationCamera
{
    [ToggleGroup("changeSpeedCamera", 0, null)]
    public bool changeSpeedCamera = false;
    [ToggleGroup("changeSpeedCamera", 0, null)]
    public float speedBG = 2f;
    [ToggleGroup("changeSpeedCamera", 0, null)]
    public float speedDecor = 2.6f;
    [ToggleGroup("changeSpeedCamera", 0, null)]
    public float timeChange = 3f;
}

public class TurnDesignGarlato1 : ZenveZa.TurnManager
{
    public MiniTurnLevelInGame[] listMiniTurn;
    public ChangeDurationCamera changeDurationCamera;
    void Start()
    {
        totalEnemy = 0;
        if (listMiniTurn.Length > 0)
        {
            foreach (var miniTurn in listMiniTurn)
            {
                // enemyStartByNumber is tested first, so an entry with both flags ticked counts
                // and spawns by number and its offsets are ignored. The callback uses the same
                // order.
                if (miniTurn.enemyStartByNumber)
                {
                    // Raised to 1 so that totalEnemy matches the number of calls the callback
                    // needs to get past this entry.
                    if (miniTurn.number <= 0)
                    {
                        miniTurn.number = 1;
                    }
                    totalEnemy += miniTurn.number;
                }
                else if (miniTurn.enemyStartByPosition)
                {
                    if (miniTurn.startPosition.Count <= 0)
                    {
                        miniTurn.startPosition.Add(Vector3.zero);
                    }
                    totalEnemy += miniTurn.startPosition.Count;
                }
                else
                {
                    // An entry with neither flag ticked adds nothing to totalEnemy.
                    Debug.LogError("Da chon start by Number hay Position chua em ei");
                }
            }
            enemyRemain = totalEnemy;
        }
    }
    protected override void BeginTurn()
    {
        // With one entry of number 2 and one of offsets [(0,1)], totalEnemy is 3: entry 0 spawns
        // twice at this position, then entry 1 spawns once at +(0,1).
        int countTemp = 0;
        this.DoActionEveryTime(timeToNextEnemy, totalEnemy, () =>
        {
            if (listMiniTurn[countTemp].enemyStartByNumber)
            {
                Transform enemy = PoolManager.Pools["EnemyPool"].Spawn(listMiniTurn[countTemp].enemyPrefab, this.transform.position,
                     this.transform.rotation, this.transform);
                BaseEnemy baseAI = enemy.GetComponent<BaseEnemy>();
                EnemyData enemyDataIns = enemy.GetComponent<EnemyData>();
                SetDataToEnemy(enemyDataIns, countTemp);
                InitEnemy(baseAI, listMiniTurn[countTemp]);

                listMiniTurn[countTemp].number--;
                if (listMiniTurn[countTemp].number <= 0) countTemp++;
            }
            else if (listMiniTurn[countTemp].enemyStartByPosition)
            {
                Transform enemy = PoolManager.Pools["EnemyPool"].Spawn(listMiniTurn[countTemp].enemyPrefab,
                  this.transform.position + (Vector3)listMiniTurn[countTemp].startPosition[0],
                  this.transform.rotation, this.transform);
                BaseEnemy baseAI = enemy.GetComponent<BaseEnemy>();
                EnemyData enemyDataIns = enemy.GetComponent<EnemyData>();
                SetDataToEnemy(enemyDataIns, countTemp);
                InitEnemy(baseAI, listMiniTurn[countTemp]);
                listMiniTurn[countTemp].startPosition.RemoveAt(0);
                if (listMiniTurn[countTemp].startPosition.Count <= 0) countTemp++;
            }
            else
            {
                // countTemp is not advanced here, so this call spawns nothing and stays on the
                // same entry.
                Debug.LogError("Da chon start by Number hay Position chua em ei");
            }
        }, true, false);
        base.BeginTurn();

        // Runs once per BeginTurn, after base.BeginTurn, not once per spawned enemy.
        ChangeDurationBackGround();
    }

    /// <summary>
    /// Values come from the entry at index, so each mini turn can give its enemies a different loop
    /// path, speed, pause time and sync flag.
    /// </summary>
    private void SetDataToEnemy(EnemyData enemyDataIns, int index)
    {
        enemyDataIns.newSpeed = listMiniTurn[index].newSpeed;
        enemyDataIns.timeActionPause = listMiniTurn[index].timePauseAction;
        enemyDataIns.syncAnimation = listMiniTurn[index].syncAnimation;
        enemyDataIns.newPath_Loop = listMiniTurn[index].newPath;
        enemyDataIns.posStartPathLoop = listMiniTurn[index].posStartPathNew;

    }

    public void ChangeDurationBackGround()
    {
        // Skipped when no ChangeBackground instance exists, so a scene without one only loses the
        // speed change.
        if (changeDurationCamera.changeSpeedCamera && Singleton<ChangeBackground>.Instance != null)
        {
           Singleton<ChangeBackground>.Instance.SetSpeedMoveBackGround(changeDurationCamera.speedBG,
                changeDurationCamera.speedDecor, changeDurationCamera.timeChange);
        }
    }
}
#region Noi dung moi
[Serializable]
public class DataPauseAction
{
    public float timePause = 3f;
}

[Serializable]
public class DataSetNewPath
{
    public PathManager newPath;
    public Vector2 startPositionPathNew;
}


/// <summary>
/// Per-entry settings read by TurnDesignGarlato1. The path, speed, pause and sync fields go to
/// EnemyData, and the two start flags decide whether number or startPosition sets how many enemies
/// spawn.
/// </summary>
[System.Serializable]
public class MiniTurnLevelInGame : ZenveZa.MiniTurn
{
    #region Noi dung moi
    [TitleGroup("Data New Path", null, TitleAlignments.Left)]
    public PathManager newPath;
    [TitleGroup("Data New Path", null, TitleAlignments.Left)]
    public Vector3 posStartPathNew;

    [TitleGroup("Data ChangeSpeed Action", null, TitleAlignments.Left)]
    public float newSpeed = 2f;

    [TitleGroup("Sync Animation", null, TitleAlignments.Left, true)]
    [InfoBox("$InfoBoxMessage", InfoMessageType.Warning, null)]
    [TitleGroup("Sync Animation", null, TitleAlignments.Left, true)]
    public bool syncAnimation = false;

    [TitleGroup("Data Pause Action", null, TitleAlignments.Left)]
    public float timePauseAction = 3f;

    string InfoBoxMessage = "Chỉ con nào cần Anim giống nhau thì mới tick sync Animation";

    [TitleGroup("Start By Position", null, TitleAlignments.Left, true)]
    [InfoBox("$InfoBoxMessage2", InfoMessageType.Warning, null)]
    [TitleGroup("Start By Position", null, TitleAlignments.Left, true)]
    public bool enemyStartByPosition = false;
    [TitleGroup("Start By Position", null, TitleAlignments.Left)]
    [ShowIf("enemyStartByPosition")]
    public List<Vector2> startPosition;
    string InfoBoxMessage2 = "Chỉ tick 1 trong 2";

    [TitleGroup("Start By Number", null, TitleAlignments.Left, true)]
    [InfoBox("$InfoBoxMessage2", InfoMessageType.Warning, null)]
    [TitleGroup("Start By Number", null, TitleAlignments.Left, true)]
    public bool enemyStartByNumber = true;
    [TitleGroup("Start By Number", null, TitleAlignments.Left)]
    [ShowIf("enemyStartByNumber")]
    public int number = 1;
    #endregion
}
#endregion
