// Stand-in for Unity's legacy WWW: there is no network here, so a download ends at once with an error and no texture.
using System;

namespace UnityEngine
{
    public class WWW : YieldInstruction, IDisposable
    {
        public WWW(string url)
        {
        }

        public Texture2D texture
        {
            get { return null; }
        }

        public string error
        {
            get { return "Cannot resolve destination host"; }
        }

        public void Dispose()
        {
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
