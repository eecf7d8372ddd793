// Unity engine stand-in: Random (Range over a shared System.Random).
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random s_Random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            if (maxExclusive <= minInclusive) return minInclusive;
            lock (s_Random) return s_Random.Next(minInclusive, maxExclusive);
        }

        public static float Range(float minInclusive, float maxInclusive)
        {
            float t;
            lock (s_Random) t = s_Random.Next(0, 16777217) / 16777216f;
            return minInclusive + (maxInclusive - minInclusive) * t;
        }
    }
}
