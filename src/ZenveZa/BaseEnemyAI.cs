/*
 * An enemy that takes its start settings from eFirstProperty. SetupFirstProperty replaces maxHP
 * only with a positive HP, and copies speed, start point and moveToPath to the splineMove when
 * there is one.
 */
using UnityEngine;

namespace ZenveZa
{
    public class BaseEnemyAI : BaseEnemy
    {
        [HideInInspector] public EFirstProperty eFirstProperty;
        [HideInInspector] public AttrSetPath attrSetPath;
        [HideInInspector] public DataTweenGoToPoint[] tweenGoPoint;

        public void SetupFirstProperty()
        {
            if (eFirstProperty.HP > 0)
            {
                maxHP = eFirstProperty.HP;
            }
            if (M_SplineMove != null)
            {
                M_SplineMove.speed = eFirstProperty.speed;
                M_SplineMove.startPoint = eFirstProperty.startPoint;
                M_SplineMove.moveToPath = eFirstProperty.moveToPath;
            }
        }
    }
}
