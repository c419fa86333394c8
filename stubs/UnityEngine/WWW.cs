// Stand-in for Unity's legacy WWW: there is no network here, so a download ends at once with no texture.
namespace UnityEngine
{
    public class WWW : YieldInstruction
    {
        public WWW(string url)
        {
        }

        public Texture2D texture
        {
            get { return null; }
        }

        internal override void Begin()
        {
        }

        internal override bool KeepWaiting()
        {
            return false;
        }
    }

    public class Texture2D : Object
    {
        public int width;
        public int height;
    }

    public struct Rect
    {
        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public float x;
        public float y;
        public float width;
        public float height;
    }
}
