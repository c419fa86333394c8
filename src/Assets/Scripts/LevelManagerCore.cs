using UnityEngine;
using ZenveZa;

public class LevelManagerCore : SgkSingleton<LevelManagerCore>
{
    public enum GAMESTATE
    {
        PREPARE,
        GAMEPLAY
    }

    [HideInInspector] public int currentWave;

    public GAMESTATE GameState { get; set; }

    public void NextWaveTime()
    {
        currentWave++;
        GameState = GAMESTATE.GAMEPLAY;
    }
}
