// Stand-in for Unity's renderers and particle systems: no drawing; they keep their colour, order and state for a run to read.
namespace UnityEngine
{
    public class Renderer : Component
    {
        [field: SerializeField]
        public bool enabled { get; set; } = true;

        [field: SerializeField]
        public int sortingOrder { get; set; }
    }

    public class SpriteRenderer : Renderer
    {
        [field: SerializeField]
        public Color color { get; set; } = Color.white;
    }

    public class SpriteMask : Renderer
    {
    }

    public class ParticleSystem : Component
    {
        [field: SerializeField]
        public Color startColor { get; set; } = Color.white;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }
}
