// Stand-in for UnityEngine.AnimationCurve: keys joined by straight lines.
using System;

namespace UnityEngine
{
    public struct Keyframe
    {
        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
        }

        public float time;
        public float value;
    }

    [Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys;
        }

        /// <summary>
        /// Unity's Keyframe(time, value) has flat tangents. At a quarter of the way from (0,0) to
        /// (1,1), Unity gives 0.15625, while this gives 0.25.
        /// </summary>
        public float Evaluate(float time)
        {
            if (keys.Length == 0)
            {
                return 0f;
            }
            for (int i = 1; i < keys.Length; i++)
            {
                if (time <= keys[i].time)
                {
                    float span = keys[i].time - keys[i - 1].time;
                    float factor = span > 0f ? Mathf.Clamp01((time - keys[i - 1].time) / span) : 1f;
                    return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * factor;
                }
            }
            return keys[keys.Length - 1].value;
        }
    }
}
