/*
 * Holds serializable enemy-setup data for the inspector, plus a turn that spawns enemies at listed
 * offsets from itself. Start counts one enemy per start offset in each MiniTurnExLevelInGame.
 * BeginTurn gives DoActionEveryTime a callback that spawns the current entry's prefab at its first
 * offset and passes its first-property, path and tween data to the enemy's BaseEnemyAI. The
 * callback then initialises the enemy, drops that offset, and moves to the next entry once the
 * list is empty.
 */
using DarkTonic.MasterAudio;
using DG.Tweening;
using ZenveZa;
using Sirenix.OdinInspector;
using SW;
using DG.Tweening.Core;
using UnityEngine.UI;
using SWS;
using System;
using System.Collections.Generic;
using System.Linq;
using PathologicalGames;
using UnityEngine;
using com.ootii.Messages;
using FibonacciHeap;

#pragma warning disable 0618

/// <summary>
/// Initial movement and stat values, assigned by reference to BaseEnemyAI.eFirstProperty before
/// SetupFirstProperty runs. Its easeType also becomes the path ease for PathTurnES entries.
/// </summary>
[System.Serializable]
public class EFirstProperty
{
	public bool moveToPath = false;
	public int startPoint = 0;
	public int score = -1;
	public int HP = -1;
	public float speed = 3;
	public DG.Tweening.Ease easeType = Ease.Linear;
}
[System.Serializable]
public class DataTweenGoToPoint
{
    /// <summary>
    /// The flag values 2, 4 and 8 can be combined in one field; a value of 0 has no named member.
    /// </summary>
    [System.Flags]
    public enum TypeShot
    {
        ShotOPlay = 2,
        ShotODone = 4,
        SwitchSNP = 8
    }
    [EnumToggleButtons, HideLabel]
    public DataTweenGoToPoint.TypeShot typeTimeShot;

    [LabelText("Delay Shot: OnPlay / OnComplete")]
    public Vector2 delayShot;
    public Vector2 position;
    public bool isRelative=false;
    [LabelText("Duration / Delay")]
    public Vector2 durationNDelay;
    public LoopType loopType;
    public int numberLoop;
    public bool lookAhead;
    public Ease easeType = Ease.Linear;
    [ShowIf("lookAhead")]
    [Range(0f, 60f)]
    public float speedLook = 0.5f;
    [ShowIf("lookAhead")]
    [Range(-1f, 360f)]
    public float lookBottomComplete = -1f;

    }

[System.Serializable]
public class DataActionSetPath
{
    [EnumToggleButtons, HideLabel]
    public ActionSetPath actionSetPath;
    [LabelText("Point Event")]
    public int point;
    [LabelText("Speed / Delay Speed")]
    public Vector2 dataSpeed;
    [LabelText("Delay: Pause Move / Shotting")]
    public Vector2 delayPauseMove;
}
[System.Serializable]
public class AttrSetPath
{
	public DG.Tweening.Ease easyNew;
	public PathManager newPath;
	public float delaySetPath = 0;
    [EnumToggleButtons, HideLabel]
    [TitleAttribute("Set Event Path Type", null, TitleAlignments.Left, true, true)]
    [OnValueChanged("ValueSetPathType", false)]
    public TypeSetPath setPathType = TypeSetPath.PathTurnES;
    public DataActionSetPath[] dataAction;
    [HideInInspector]
    public bool useChangeSpeed = true;


    /// <summary>
    /// Runs in the Odin inspector when setPathType changes. NoAction sets delaySetPath to -1 with
    /// Linear ease, NewPathES sets 0 with Linear, and any other type, including the PathTurnES
    /// default, sets 0 with Ease.Unset.
    /// </summary>
    protected void ValueSetPathType()
	{
		if (setPathType == TypeSetPath.NoAction)
		{
			delaySetPath = -1f;
			easyNew = Ease.Linear;
		}
		else if (setPathType == TypeSetPath.NewPathES)
		{
			delaySetPath = 0f;
			easyNew = Ease.Linear;
		}
		else
		{
			delaySetPath = 0f;
			easyNew = Ease.Unset;
		}
	}
}

[System.Serializable]
public class ExtrasAction
{
    public float delayShooting;
    [LabelText("Delay Pause Move")]
    public float delayResume;
    [LabelText("Type Item Spawn")]
    public GameObject itemObj;
}

/// <summary>
/// Each ToggleGroup bool decides whether BeforeBaseEnemyExecute applies that group's data.
/// startPosition gives both the spawn offsets and the number of spawns left for the entry.
/// </summary>
[System.Serializable]
public class MiniTurnExLevelInGame : ZenveZa.MiniTurn
{
    [ToggleGroup("FirstProperty", 0, null)]
    [HideLabel]
    public EFirstProperty propertyFirst;
    [ToggleGroup("FirstProperty", 0, null)]
    public bool FirstProperty = true;

    [ToggleGroup("TweenGoToPointEvent", 0, null)]
    public bool TweenGoToPointEvent;
    [ToggleGroup("TweenGoToPointEvent", 0, null)]
    public DataTweenGoToPoint[] tweenGoTPoint;


    [ToggleGroup("SetNewPathEvent", 0, null)]
    public bool SetNewPathEvent;
    [HideLabel]
    [ToggleGroup("SetNewPathEvent", 0, null)]
    public AttrSetPath attrSetPath;

    [ToggleGroup("PositionEnemy", 0, null)]
    public bool PositionEnemy = true;
    [ToggleGroup("PositionEnemy", 0, null)]
    public List<Vector2> startPosition;
}
public class TurnDesign : ZenveZa.TurnManager
{
    [BoxGroup("******** DESIGN TURN ********", true, true, 0)]
    [LabelText("LIST ACTOR")]
    public MiniTurnExLevelInGame[] listMiniTurn;

    void Start()
    {
        totalEnemy = 0;
        if (listMiniTurn.Length > 0)
        {
            foreach (var miniTurn in listMiniTurn)
            {
                // An empty list gets one zero offset, so the entry still spawns one enemy at this
                // turn's position and adds 1 to totalEnemy.
                if (miniTurn.startPosition.Count <= 0)
                {
                    miniTurn.startPosition.Add(Vector3.zero);
                }
                totalEnemy += miniTurn.startPosition.Count;
            }
            enemyRemain = totalEnemy;
        }
    }
    protected override void BeginTurn()
    {
        // Offsets [(1,0),(2,0)] and [] give 3 spawns: entry 0 at +(1,0), then at +(2,0), then
        // entry 1 at the added (0,0).
        int countTemp = 0;
   
        //Spawn enemy tại vị trí 
        this.DoActionEveryTime(timeToNextEnemy, totalEnemy, () =>
        {
            Transform enemy;
            enemy = PoolManager.Pools["EnemyPool"].Spawn(listMiniTurn[countTemp].enemyPrefab, 
                this.transform.position + (Vector3)listMiniTurn[countTemp].startPosition[0],
                this.transform.rotation, this.transform);
            BaseEnemy baseAI = enemy.GetComponent<BaseEnemy>();
            BaseEnemyAI baseAIE = enemy.GetComponent<BaseEnemyAI>();
            BeforeBaseEnemyExecute(baseAIE, countTemp);
            InitEnemy(baseAI, listMiniTurn[countTemp]);
            // The list shrinks as the run goes, so startPosition[0] is always the next unused
            // offset, and a Count of zero ends the entry.
            listMiniTurn[countTemp].startPosition.RemoveAt(0);
            if (listMiniTurn[countTemp].startPosition.Count <= 0) countTemp++;
        }, false, false);
        base.BeginTurn();
    }

    /// <summary>
    /// These assignments share the mini turn's objects instead of copying them. For PathTurnES, the
    /// newPath and easyNew written through baseAI.attrSetPath also change
    /// listMiniTurn[i].attrSetPath, and every enemy of that entry holds the same AttrSetPath.
    /// </summary>
    protected void BeforeBaseEnemyExecute(BaseEnemyAI baseAI, int i)
    {
        if (listMiniTurn[i].FirstProperty)
        {
            baseAI.eFirstProperty = listMiniTurn[i].propertyFirst;
            baseAI.SetupFirstProperty();
        }
        if (listMiniTurn[i].SetNewPathEvent)
        {
            baseAI.attrSetPath = listMiniTurn[i].attrSetPath;
            //Flying To Path
            if (listMiniTurn[i].attrSetPath.setPathType == TypeSetPath.PathTurnES)
            {
                // PathTurnES uses this turn's own path and the entry's first-property ease in
                // place of the inspector values.
                baseAI.attrSetPath.newPath = this.path;
                baseAI.attrSetPath.easyNew = listMiniTurn[i].propertyFirst.easeType;
            }
        }
        if (listMiniTurn[i].TweenGoToPointEvent)
        {
            baseAI.tweenGoPoint = listMiniTurn[i].tweenGoTPoint;
        }
    }
    protected void AfterBaseEnemyExecute(BaseEnemyAI baseAI, int i)
    {

    }
}
