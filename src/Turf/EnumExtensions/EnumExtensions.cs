namespace Turf.EnumExtensions
{
	public static class EnumExtensions
	{
		private static readonly string[] runningStyles = { "", "大逃げ", "逃げ", "先行", "差し", "追込", "最後方" };

		// 着差, by MarginId.
		private static readonly string[] margins =
		{
			"", "同着", "ハナ", "アタマ", "クビ", "1/2", "3/4", "1", "1 1/4", "1 1/2", "1 3/4", "2", "2 1/2",
			"3", "3 1/2", "4", "5", "6", "7", "8", "9", "10", "大差",
		};

		/// <summary>
		/// 脚質の名前
		/// </summary>
		public static string ToStr(this RunningStyle style)
		{
			return runningStyles[(int)style];
		}

		/// <summary>
		/// 着差の表記: 3 (MarginId.Atama) gives "アタマ", 7 gives "1".
		/// </summary>
		public static string HorseMerginIdToString(int marginId)
		{
			return margins[marginId];
		}

		/// <summary>
		/// Money is counted in 万: 12345 gives "1億2345万G", 10000 gives "1億G", 800 gives "800万G".
		/// </summary>
		public static string MoneyToString(long money)
		{
			var oku = money / 10000;
			var man = money % 10000;
			if (oku == 0)
			{
				return man + "万G";
			}
			return oku + "億" + (man == 0 ? string.Empty : man + "万") + "G";
		}

		/// <summary>
		/// True for the courses at home (in Japan), false for those abroad.
		/// </summary>
		public static bool IsHome(this Course course)
		{
			return course <= Course.Kokura;
		}
	}
}
