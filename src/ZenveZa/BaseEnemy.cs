/*
 * Base enemy component that holds HP and the TurnManager that spawned it. Death, whether by Die or
 * by server HP at or below zero, ends in ForceRemove. ForceRemove despawns the enemy to the
 * EnemyPool if it came from there, else deactivates it, and then reports it to its TurnManager.
 */
using PathologicalGames;
using SWS;
using UnityEngine;

namespace ZenveZa
{
    public class BaseEnemy : MonoBehaviour
    {
        public int maxHP = 100;

        [HideInInspector] public int currentHP;
        [HideInInspector] public bool isRemoved;
        [HideInInspector] public TurnManager turnManager;

        private splineMove splineMoveIns;

        public splineMove M_SplineMove
        {
            get
            {
                // The component is cached on first use; if the object has no splineMove, this
                // stays null and the lookup runs again on each access.
                if (splineMoveIns == null)
                {
                    splineMoveIns = GetComponent<splineMove>();
                }
                return splineMoveIns;
            }
        }

        public virtual void Die(EnemyKilledBy type = EnemyKilledBy.Player)
        {
            ForceRemove();
        }

        public void SetDie()
        {
            Die(EnemyKilledBy.Server);
        }

        public void SetHPFromServer(int hp)
        {
            currentHP = hp;
            if (currentHP <= 0)
            {
                SetDie();
            }
        }

        public void ForceRemove()
        {
            // isRemoved makes removal happen once, so the turn's remaining count drops once per
            // enemy; InitEnemy clears it again on respawn.
            if (isRemoved)
            {
                return;
            }
            isRemoved = true;
            if (PoolManager.Pools.ContainsKey("EnemyPool") && PoolManager.Pools["EnemyPool"].IsSpawned(transform))
            {
                PoolManager.Pools["EnemyPool"].Despawn(transform);
            }
            else
            {
                gameObject.SetActive(false);
            }
            if (turnManager != null)
            {
                turnManager.EnemyRemoved(this);
            }
        }
    }
}
