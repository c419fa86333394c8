// Stand-in for DOTween's Ease and LoopType: the easings and loop kinds that tweens are set up with.
namespace DG.Tweening
{
    public enum Ease
    {
        Unset,
        Linear
    }

    public enum LoopType
    {
        Restart
    }
}
