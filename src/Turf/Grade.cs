/*
 * Race grades from G1 as 1 down to NoneVictory as 9, plus surface and ground-condition enums.
 */
namespace Turf
{
	public enum Grade
	{
		G1 = 1,
		G2 = 2,
		G3 = 3,
		Open = 4,
		Under1600 = 5,
		Under1000 = 6,
		Under500 = 7,
		NewHorse = 8,
		NoneVictory = 9
	}

	//馬場状態
	public enum Ground
	{
		Turf = 1,
		Dirt = 2
	}

	//馬場状態
	public enum GroundCondition
	{
		Firm = 1,
		Good = 2,
		Soft = 3,
		Heavy = 4
	}
}
