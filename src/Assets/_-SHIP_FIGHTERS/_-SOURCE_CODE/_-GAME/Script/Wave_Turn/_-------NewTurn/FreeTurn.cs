/*
 * Spawns a list of pooled enemies on demand and can be run more than once, optionally spawning at
 * a target Transform and following it. Start adds up each MiniTurnEx1 count into totalEnemy and
 * keeps a copy of the counts. BeginTurn restores those counts, then gives DoActionEveryTime a
 * callback that spawns one enemy per call from the current list entry, copies the turn-wide path,
 * speed, pause and animation settings onto its EnemyData, and moves to the next entry when a count
 * reaches zero. Update pulls the turn toward the target while it runs, and EndTurn clears
 * isRunning, force-removes enemies still spawned and raises endTurnEvent.
 */
using DarkTonic.MasterAudio;

#pragma warning disable 0618
using System;
using System.Collections.Generic;
using PathologicalGames;
using SWS;
using UnityEngine;
using PathName = SWS.PathName;
using Ease = DG.Tweening.Ease;
using Sirenix.OdinInspector;
using ZenveZa;
using com.ootii.Messages;

namespace ZenveZa.Demo
{
    public class FreeTurnGarlato : TurnManager
    {
        /// <summary>
        /// Transform to spawn at and follow. StartCountDelayTurn only warns when it is null, and
        /// every use below checks for null and falls back to this turn's own transform.
        /// </summary>
        public Transform target;
        public bool followTarget;
        /// <summary>
        /// Spawns at the target's position and rotation instead of this object's; it has no effect
        /// while target is null.
        /// </summary>
        public bool spawnInTarget;
        public MiniTurnEx1[] listMiniTurn;

        [ShowIf("followTarget")]
        public bool followTargetLerp = true;

        /// <summary>
        /// Lerp factor per second used in Update: with 2 and a 0.016 s frame, t = 0.032, so the
        /// turn closes about 3.2% of the remaining gap in that frame.
        /// </summary>
        [ShowIf("followTarget")]
        public float followSpeed = 2f;
        /// <summary>
        /// Copy of each entry's count, taken in Start. BeginTurn decrements the live counts to zero
        /// while spawning, so these values are copied back before each run so the same turn can
        /// start again.
        /// </summary>
        private int[] backupNumberListMiniTurn;

        #region Noi dung

        [TitleGroup("Data New Path", null, TitleAlignments.Left)]
        public PathManager newPath;
        [TitleGroup("Data New Path", null, TitleAlignments.Left)]
        public Vector3 posStartPathNew;

        [TitleGroup("Data ChangeSpeed Action", null, TitleAlignments.Left)]
        [TitleGroup("Data ChangeSpeed Action", null, TitleAlignments.Left)]
        public float newSpeed = 2f;

        [TitleGroup("Sync Animation", null, TitleAlignments.Left, true)]
        [InfoBox("$InfoBoxMessage", InfoMessageType.Warning, null)]
        [TitleGroup("Sync Animation", null, TitleAlignments.Left, true)]
        public bool syncAnimation = false;

        [TitleGroup("Data Pause Action", null, TitleAlignments.Left)]
        public float timePauseAction = 3f;

        /// <summary>
        /// Odin reads this through the "$" prefix in InfoBox and shows its value as the message
        /// text.
        /// </summary>
        string InfoBoxMessage = "Chỉ con nào cần Anim giống nhau thì mới tick sync Animation";

        [TitleGroup("Start By Position", null, TitleAlignments.Left, true)]
        [InfoBox("$InfoBoxMessage2", InfoMessageType.Warning, null)]
        [TitleGroup("Start By Position", null, TitleAlignments.Left, true)]
        public bool enemyStartByPosition = false;
        [TitleGroup("Start By Position", null, TitleAlignments.Left)]
        public List<Vector2> startPosition;
        string InfoBoxMessage2 = "Chỉ tick 1 trong 2";

        [TitleGroup("Start By Number", null, TitleAlignments.Left, true)]
        [InfoBox("$InfoBoxMessage2", InfoMessageType.Warning, null)]
        [TitleGroup("Start By Number", null, TitleAlignments.Left, true)]
        public bool enemyStartByNumber = true;
        [TitleGroup("Start By Number", null, TitleAlignments.Left)]
        public int number = 1;

        protected virtual void Start()
        {
            totalEnemy = 0;
            //Tiến hành lưu backup list MiniTurn bvì cấu trúc game có thể vẫy
            backupNumberListMiniTurn = new int[listMiniTurn.Length];

            if (listMiniTurn.Length > 0)
            {
                for (int i = 0; i < listMiniTurn.Length; i++)
                {
                    // Raising the count to 1 keeps totalEnemy equal to the number of callback
                    // calls the list needs. An entry left at 0 would add nothing to the total, yet
                    // it would still use up one spawn before the index moved past it.
                    if (listMiniTurn[i].number <= 0)
                    {
                        listMiniTurn[i].number = 1;

                    }
                    backupNumberListMiniTurn[i] = listMiniTurn[i].number;
                    totalEnemy += listMiniTurn[i].number;
                }
            }
            // Kept at zero. StartCountDelayTurn resets it again and warns if anything has set it
            // above zero.
            timeToBegin = 0f;
        }

        /// <summary>
        /// Copies this turn's shared settings onto a spawned enemy, so every enemy from one free
        /// turn gets the same speed, pause time, sync flag and loop path.
        /// </summary>
        void SetDataToEnemy(EnemyData enemyDataIns)
        {
            enemyDataIns.newSpeed = newSpeed;
            enemyDataIns.timeActionPause = timePauseAction;
            enemyDataIns.syncAnimation = syncAnimation;
            enemyDataIns.newPath_Loop = newPath;
            enemyDataIns.posStartPathLoop = posStartPathNew;

        }

        public override int StartCountDelayTurn()
        {
            // A second start while the turn is running is refused and returns 0 instead of
            // restarting. FreeWaveGarlato avoids this by choosing a turn whose IsRunning is false.
            if (isRunning)
            {
                Debug.LogError("FreeTurn: Turn " + this.name + " đang chạy rồi, gọi ít thôi");
                return 0;
            }

            if (target == null)
            {
                Debug.LogWarning("FreeTurn: No targer");
            }
            if (timeToBegin > 0)
            {
                timeToBegin = 0;
                Debug.LogWarning("Free turn có timeToBegin > 0, cái này không được, gọi là phải chạy luôn");
            }
            return base.StartCountDelayTurn();
        }

        protected override void BeginTurn()
        {
            for (int i = 0; i < listMiniTurn.Length; i++)
            {
                listMiniTurn[i].number = backupNumberListMiniTurn[i];
            }

            // Index into listMiniTurn shared by every callback call. With counts [2, 1],
            // totalEnemy is 3: calls one and two spawn entry 0 (the count goes 2 to 1, then 1 to 0
            // and the index becomes 1), and call three spawns entry 1 and moves the index to 2.
            int countTemp = 0;
            this.DoActionEveryTime(timeToNextEnemy, totalEnemy, () =>
            {
                Transform enemy;
                if (spawnInTarget && target != null)
                {
                    enemy = PoolManager.Pools["EnemyPool"].Spawn(listMiniTurn[countTemp].enemyPrefab, target.position,
                        target.rotation, this.transform);
                }
                else
                {
                    enemy = PoolManager.Pools["EnemyPool"].Spawn(listMiniTurn[countTemp].enemyPrefab, transform.position,
                                   transform.rotation, this.transform);
                }
             

                BaseEnemy baseAI = enemy.GetComponent<BaseEnemy>();

                EnemyData enemyDataIns = enemy.GetComponent<EnemyData>();
                SetDataToEnemy(enemyDataIns);

                InitEnemy(baseAI, listMiniTurn[countTemp]);

                listMiniTurn[countTemp].number--;
                if (listMiniTurn[countTemp].number <= 0) countTemp++;
            }, true, false);
            base.BeginTurn();
            // After base.BeginTurn, a following turn jumps straight to the target, so the lerp in
            // Update starts from there and not from where the object was left.
            if (followTarget && target != null) transform.position = target.position;
        }

        protected virtual void Update()
        {
            // Moves only while the turn is running, so a finished turn stays where it last was.
            if (isRunning && followTarget && target != null)
            {
                if (followTargetLerp) transform.position = Vector3.Lerp(transform.position, target.position,
                    followSpeed * Time.deltaTime);
                else transform.position = target.position;
            }
        }

        protected override void EndTurn()
        {
            // This guard makes repeated EndTurn calls do nothing. isRunning is cleared first, so a
            // FreeWaveGarlato lookup can choose this turn again.
            if (isRunning)
            {
                isRunning = false;
                if (enemyRemain > 0)
                {
                    foreach (var baseEnemy in enemyList)
                    {
                        // Only enemies the pool still counts as spawned and not already removed
                        // are forced out, so an enemy recycled or removed elsewhere is not removed
                        // a second time.
                        if (PoolManager.Pools["EnemyPool"].IsSpawned(baseEnemy.transform) && !baseEnemy.isRemoved)
                        {
                            baseEnemy.ForceRemove();
                        }
                    }
                }

                if (endTurnEvent != null) endTurnEvent();
            }
        }

        #endregion
    }
}
