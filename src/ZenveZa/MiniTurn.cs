/*
 * Serializable turn entries: an enemy prefab, plus a count in MiniTurnEx1.
 */
using System;
using UnityEngine;

namespace ZenveZa
{
    [Serializable]
    public class MiniTurn
    {
        public Transform enemyPrefab;
    }

    [Serializable]
    public class MiniTurnEx1 : MiniTurn
    {
        public int number = 1;
    }
}
