// Stand-in for DOTween (DG.Tweening): the running tweens, and KillAll.
using System.Collections.Generic;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal abstract void Complete();
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        public static int KillAll(bool complete = false)
        {
            Tween[] killed = tweens.ToArray();
            tweens.Clear();
            foreach (Tween tween in killed)
            {
                if (complete)
                {
                    tween.Complete();
                }
            }
            return killed.Length;
        }
    }
}
