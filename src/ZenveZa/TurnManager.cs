/*
 * Base class for a wave of enemies. StartCountDelayTurn resets the count and the list, then calls
 * BeginTurn after timeToBegin. Subclasses spawn enemies and pass each to InitEnemy, which links
 * the enemy back to this turn, resets its HP, registers it and starts it on the path. Each removed
 * enemy calls EnemyRemoved, and when the remaining count reaches zero during a running turn,
 * EndTurn raises endTurnEvent.
 */
using System;
using System.Collections.Generic;
using SWS;
using UnityEngine;

namespace ZenveZa
{
    public abstract class TurnManager : MonoBehaviour
    {
        public float timeToBegin;
        public float timeToNextEnemy = 0.5f;
        public PathManager path;
        public Action endTurnEvent;

        [HideInInspector] public int totalEnemy;
        [HideInInspector] public int enemyRemain;
        [HideInInspector] public List<BaseEnemy> enemyList = new List<BaseEnemy>();

        protected bool isRunning;

        public bool IsRunning
        {
            get { return isRunning; }
        }

        public virtual int StartCountDelayTurn()
        {
            enemyRemain = totalEnemy;
            enemyList.Clear();
            this.Delay(timeToBegin, BeginTurn);
            return totalEnemy;
        }

        protected virtual void BeginTurn()
        {
            isRunning = true;
        }

        protected virtual void EndTurn()
        {
            isRunning = false;
            if (endTurnEvent != null)
            {
                endTurnEvent();
            }
        }

        protected void InitEnemy(BaseEnemy enemy, MiniTurn miniTurn)
        {
            enemy.turnManager = this;
            enemy.isRemoved = false;
            enemy.currentHP = enemy.maxHP;
            enemyList.Add(enemy);
            // The key is the dictionary's count at that moment; for example, the fourth enemy
            // added to an empty dictionary gets key 3. Add throws if that key already exists.
            ConnectManager.dictionaryEnemy.Add(ConnectManager.dictionaryEnemy.Count, enemy);
            if (path != null && enemy.M_SplineMove != null)
            {
                enemy.M_SplineMove.pathContainer = path;
                enemy.M_SplineMove.StartMove();
            }
        }

        public void EnemyRemoved(BaseEnemy enemy)
        {
            enemyRemain--;
            if (enemyRemain <= 0 && isRunning)
            {
                EndTurn();
            }
        }
    }
}
