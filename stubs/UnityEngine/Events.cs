// Stand-in for UnityEngine.Events: the delegate type of Unity's events.
namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}
