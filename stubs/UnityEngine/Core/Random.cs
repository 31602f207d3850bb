// Stands in for UnityEngine.Random (Unity engine): a seedable generator; the int Range excludes max, the float
// Range includes it.
namespace UnityEngine
{
    public static class Random
    {
        static int seedValue = System.Environment.TickCount;
        static System.Random rng = new System.Random(seedValue);

        public static int seed
        {
            get { return seedValue; }
            set { seedValue = value; rng = new System.Random(value); }
        }

        public static float value { get { return (float)rng.NextDouble(); } }
        public static int Range(int min, int max) { return min < max ? rng.Next(min, max) : min; }
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
    }
}
