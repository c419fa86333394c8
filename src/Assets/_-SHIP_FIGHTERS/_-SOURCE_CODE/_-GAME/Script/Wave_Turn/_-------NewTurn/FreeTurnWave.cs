/*
 * Finds free turns by GameObject name and starts one that is idle. Awake collects every
 * FreeTurnGarlato under this object into lists keyed by name, so several copies of one named turn
 * form a pool. The name-based StartTurn overloads take the first copy whose IsRunning is false and
 * log an error when no copy is idle or the name is unknown. The target overloads assign the target
 * before starting.
 */
#pragma warning disable 0618
using PathologicalGames;
using SWS;
using UnityEngine;
using System.Collections.Generic;
using ZenveZa;
using PathName = SWS.PathName;
using Ease = DG.Tweening.Ease;

namespace ZenveZa.Demo
{
    public class FreeWaveGarlato : SgkSingleton<FreeWaveGarlato>
    {
        /// <summary>
        /// Maps a name to every child turn with that name, in GetComponentsInChildren order, which
        /// is also the order StartTurn searches.
        /// </summary>
        protected Dictionary<string, List<FreeTurnGarlato>> allTurn = new Dictionary<string, List<FreeTurnGarlato>>();

        protected override void Awake()
        {
            base.Awake();
            // Unity's GetComponentsInChildren without arguments skips inactive GameObjects, so
            // turns on children that are inactive during Awake are never registered.
            var allChildren = GetComponentsInChildren<FreeTurnGarlato>();
            foreach (var turn in allChildren)
            {
                if (allTurn.ContainsKey(turn.name))
                {
                    allTurn[turn.name].Add(turn);
                }
                else
                {
                    allTurn.Add(turn.name, new List<FreeTurnGarlato>());
                    allTurn[turn.name].Add(turn);
                }
            }
        }

        public void StartTurn(string name)
        {
            if (allTurn.ContainsKey(name))
            {
                bool foundAvailableTurn = false;
                // The first idle copy wins: with three copies and the first one busy, the second
                // starts and the third is left alone.
                foreach (var turn in allTurn[name])
                {
                    if (!turn.IsRunning)
                    {
                        StartTurn(turn);
                        foundAvailableTurn = true;
                        break;
                    }
                }

                if (!foundAvailableTurn)
                {
                    Debug.LogError("Hết turn " + name + " tạo thêm turn mới đi");
                }
            }
            else
            {
                Debug.LogError("Không có turn " + name);
            }
        }

        public void StartTurn(FreeTurnGarlato turn)
        {
            turn.StartCountDelayTurn();
        }

        public void StartTurn(string name, Transform target)
        {
            if (allTurn.ContainsKey(name))
            {
                bool foundAvailableTurn = false;
                foreach (var turn in allTurn[name])
                {
                    if (!turn.IsRunning)
                    {
                        StartTurn(turn, target);
                        foundAvailableTurn = true;
                        break;
                    }
                }

                if (!foundAvailableTurn)
                {
                    Debug.LogError("Hết turn " + name + " tạo thêm turn mới đi");
                }
            }
            else
            {
                Debug.LogError("Không có turn " + name);
            }
        }

        public void StartTurn(FreeTurnGarlato turn, Transform target)
        {
            // Set before StartCountDelayTurn so the started turn's null-target warning, spawn
            // position and following all see the new target.
            turn.target = target;
            turn.StartCountDelayTurn();
        }
    }
}
