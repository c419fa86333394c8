// Stand-in for UnityEngine.Random: numbers from System.Random, repeatable after InitState.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            // The same seed gives a different sequence from Unity's generator.
            random = new System.Random(seed);
        }

        public static int Range(int min, int max)
        {
            return min < max ? random.Next(min, max) : min;
        }

        public static float Range(float min, float max)
        {
            // Max itself never comes out here, while Unity's float Range can return it.
            return min + (float)random.NextDouble() * (max - min);
        }

        public static float RandomRange(float min, float max)
        {
            return Range(min, max);
        }

        public static int RandomRange(int min, int max)
        {
            return Range(min, max);
        }
    }
}
