// Unity engine stand-in (not the engine): random numbers.
namespace UnityEngine
{
    /// <summary>
    /// Random values: a float range includes both ends, an int range excludes its maximum.
    /// </summary>
    public static class Random
    {
        private static readonly System.Random s_random = new System.Random();

        public static float Range(float minInclusive, float maxInclusive) =>
            (float)(minInclusive + (maxInclusive - minInclusive) * (s_random.Next(int.MaxValue) / (double)(int.MaxValue - 1)));

        public static int Range(int minInclusive, int maxExclusive) => s_random.Next(minInclusive, maxExclusive);
    }
}
