/*
 * An enemy with a death explosion, an HP bar and gun controllers. enemyIsInScene looks up
 * CheckEnemyInScene on every read and is false when that component is absent.
 */
using UnityEngine;
using ZenveZa;

public class EnemyAction2017 : BaseEnemy
{
    public Transform dieExplosion;
    public EnemyHPbar enemyHpBarIns;
    public UbhShotCtrl[] gunCtrlList;

    [HideInInspector] public bool fxDie;

    public bool enemyIsInScene
    {
        get
        {
            CheckEnemyInScene checkEnemyInScene = GetComponent<CheckEnemyInScene>();
            return checkEnemyInScene != null && checkEnemyInScene.enemyInScreen;
        }
    }

    void OnEnable()
    {
        // fxDie is cleared each time the object is enabled.
        fxDie = false;
    }
}
