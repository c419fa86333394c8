// Stand-in for UnityEngine.Camera: a camera that scripts hand to effects; nothing is drawn.
namespace UnityEngine
{
    public class Camera : Component
    {
    }
}
