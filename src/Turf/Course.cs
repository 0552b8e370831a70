/*
 * Racecourse, distance, direction and running-style enums; DistanceId values are ordinal ids from
 * 1 to 22, not meters, so D1000 is 1 and D3600 is 22.
 */
namespace Turf
{
	public enum Course
	{
		Sapporo = 1,
		Hakodate = 2,
		Niigata = 3,
		Fukushima = 4,
		Nakayama = 5,
		Tokyo = 6,
		Chukyo = 7,
		Kyoto = 8,
		Hanshin = 9,
		Kokura = 10,
		France = 11,
		Dubai = 12,
		HongKong = 13,
		Usa = 14,
		/// <summary>
		/// Num is one past the highest course value of 14, so an array of Num slots can take every
		/// value as an index with slot 0 unused.
		/// </summary>
		Num = 15
	}

	public enum DistanceId
	{
		D1000 = 1,
		D1150 = 2,
		D1200 = 3,
		D1300 = 4,
		D1400 = 5,
		D1500 = 6,
		D1600 = 7,
		D1700 = 8,
		D1800 = 9,
		D1900 = 10,
		D2000 = 11,
		D2100 = 12,
		D2200 = 13,
		D2300 = 14,
		D2400 = 15,
		D2410 = 16,
		D2500 = 17,
		D2600 = 18,
		D3000 = 19,
		D3200 = 20,
		D3400 = 21,
		D3600 = 22,
		Num = 23
	}

	//コース方向
	public enum Rotation
	{
		Right = 1,  //右
		Left = 2,   //左
		Straight = 3    //直線
	}

	public enum RunningStyle
	{
		/// <summary>
		/// NONE is zero, so a default RunningStyle holds NONE rather than R1.
		/// </summary>
		NONE = 0,
		R1 = 1,
		R2 = 2,
		R3 = 3,
		R4 = 4,
		R5 = 5,
		R6 = 6,
		Num = 7
	}
}
