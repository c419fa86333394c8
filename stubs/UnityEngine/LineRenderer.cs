// Stand-in for UnityEngine.LineRenderer: nothing is drawn; it keeps its points for a run to read.
using System;

namespace UnityEngine
{
    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[0];

        public int positionCount
        {
            get { return positions.Length; }
            set { Array.Resize(ref positions, value); }
        }

        public void SetVertexCount(int count)
        {
            positionCount = count;
        }

        /// <summary>
        /// An index outside positionCount throws here, whereas Unity logs an error instead.
        /// </summary>
        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }

        public void SetPositions(Vector3[] newPositions)
        {
            Array.Copy(newPositions, positions, Math.Min(newPositions.Length, positions.Length));
        }

        public Vector3 GetPosition(int index)
        {
            return positions[index];
        }
    }
}
