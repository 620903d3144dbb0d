// Stand-in for Unity's Random: seeded pseudo-random numbers (System.Random inside).
namespace UnityEngine
{
    public static class Random
    {
        static System.Random sRandom = new System.Random();

        /// <summary>
        /// A seed gives System.Random's sequence here, not the one Unity gives for that seed.
        /// </summary>
        public static void InitState(int seed) { sRandom = new System.Random(seed); }

        // 0..1, both ends included.
        public static float value => sRandom.Next(0, 0x1000001) / (float)0x1000000;

        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;

        // max excluded; equal bounds give min; when max < min the result lies in (max, min].
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive < maxExclusive) return (int)(minInclusive + sRandom.NextInt64((long)maxExclusive - minInclusive));
            if (minInclusive > maxExclusive) return (int)(minInclusive - sRandom.NextInt64((long)minInclusive - maxExclusive));
            return minInclusive;
        }
    }
}
