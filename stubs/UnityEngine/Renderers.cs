// Stand-in for Unity's renderers, sprites, materials and particle systems: no drawing; they keep their colour, sprite, material, order and playing state for a run to read.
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

        [field: SerializeField]
        public Sprite sprite { get; set; }
    }

    public class TrailRenderer : Renderer
    {
        [field: SerializeField]
        public Material sharedMaterial { get; set; }
    }

    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // Texture, rect and pivot are ignored, while Unity builds the sprite from that part of
            // the texture.
            return new Sprite();
        }
    }

    public class Material : Object
    {
    }

    public class SpriteMask : Renderer
    {
    }

    public class ParticleSystem : Component
    {
        [field: SerializeField]
        public Color startColor { get; set; } = Color.white;

        /// <summary>
        /// Stays true until Stop, whereas Unity's turns false once a non-looping system has
        /// finished.
        /// </summary>
        public bool isPlaying { get; private set; }

        public void Play(bool withChildren = true)
        {
            SetPlaying(true, withChildren);
        }

        public void Stop(bool withChildren = true)
        {
            SetPlaying(false, withChildren);
        }

        void SetPlaying(bool playing, bool withChildren)
        {
            foreach (ParticleSystem particle in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this })
            {
                particle.isPlaying = playing;
            }
        }
    }
}
