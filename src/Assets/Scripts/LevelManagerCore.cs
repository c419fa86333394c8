/*
 * Runs a level as a sequence of waves, one per child of this transform. Each wave starts every
 * active TurnManager beneath it and counts their end events. Once all have ended it moves to the
 * next child, and it stops after the last child.
 */
using System.Collections;
using UnityEngine;
using ZenveZa;

public class LevelManagerCore : SgkSingleton<LevelManagerCore>
{
    public enum GAMESTATE
    {
        PREPARE,
        GAMEPLAY
    }

    /// <summary>
    /// Starts at -1 so the first NextWaveTime call advances to child 0.
    /// </summary>
    [HideInInspector] public int currentWave = -1;

    private int turnRemain;

    public GAMESTATE GameState { get; set; }

    IEnumerator Start()
    {
        ConnectManager.dictionaryEnemy.Clear();
        GameState = GAMESTATE.GAMEPLAY;
        yield return null;
        NextWaveTime();
    }

    public void NextWaveTime()
    {
        currentWave++;
        if (currentWave >= transform.childCount)
        {
            return;
        }
        TurnManager[] listTurn = transform.GetChild(currentWave).GetComponentsInChildren<TurnManager>();
        turnRemain = listTurn.Length;
        foreach (TurnManager turn in listTurn)
        {
            turn.endTurnEvent += EndTurnInWave;
            turn.StartCountDelayTurn();
        }
    }

    void EndTurnInWave()
    {
        turnRemain--;
        if (turnRemain <= 0)
        {
            NextWaveTime();
        }
    }
}
