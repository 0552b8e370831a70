namespace Turf
{
	/// <summary>
	/// The race being run or shown: the race, its runners in horse-number order (index 0 is horse
	/// number 1), their jockeys and ratings, and the recorded run.
	/// </summary>
	public static class RaceManager
	{
		public static RaceParam RaceParam { get; set; }

		public static RaceHorseParam[] HorseParams { get; set; }

		public static JockeyParam[] JockeyParams { get; set; }

		/// <summary>
		/// One row of reporters' marks per horse.
		/// </summary>
		public static Rating[][] Ratings { get; set; }

		public static IRunningRecord RunningRecord { get; set; }

		public static int RandomSeed { get; set; }

		/// <summary>
		/// 出走頭数
		/// </summary>
		public static int HorseNum
		{
			get { return RaceParam.HorseNum; }
		}
	}
}
