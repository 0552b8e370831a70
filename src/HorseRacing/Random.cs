namespace HorseRacing
{
    /// <summary>
    /// The race's own random numbers, apart from the engine's, so that a race seed gives the same
    /// picks every time.
    /// </summary>
    public sealed class Random
    {
        private static System.Random generator = new System.Random();
        private static int seedValue;

        public static int seed
        {
            get { return seedValue; }
            set
            {
                seedValue = value;
                generator = new System.Random(value);
            }
        }

        /// <summary>
        /// An int from min up to but not including max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : generator.Next(min, max);
        }
    }
}
