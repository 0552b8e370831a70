namespace Drabelor
{
    public static class Constant
    {
        /// <summary>
        /// パドックのシーン: row 0 for a course at home and row 1 for one abroad, then one column per
        /// Weather value (Fine, Cloudy, Rain).
        /// </summary>
        public static readonly string[,] PaddockScenes =
        {
            { "PaddockFine", "PaddockCloudy", "PaddockRain" },
            { "PaddockOverseasFine", "PaddockOverseasCloudy", "PaddockOverseasRain" },
        };
    }
}
