// Stand-in for Unity's Debug and Random.
namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>
        /// Unity writes this to its log, not to the game's screen; here it goes to .NET's trace.
        /// </summary>
        public static void Log(object message)
        {
            System.Diagnostics.Trace.WriteLine(message);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        /// <summary>
        /// An integer from min to max, max excluded, as Unity's integer Range.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }
}
