// Stand-in for UnityEngine.BoxCollider: a 3D box that keeps its size and center; nothing collides with it here.
namespace UnityEngine
{
    public class BoxCollider : Component
    {
        public Vector3 size = Vector3.one;
        public Vector3 center;
    }
}
