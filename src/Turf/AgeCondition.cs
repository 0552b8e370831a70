/*
 * Race age conditions and aptitude grades, both numbered upward from one.
 */
namespace Turf
{
	//歳条件
	public enum AgeCondition
	{
		A2 = 1,
		A3 = 2,
		Over3 = 3,
		Over4 = 4,
		None = 5
	}

	//適性
	public enum Aptitude
	{
		VeryGood = 1,   //◎
		Good = 2,               //◯
		NotGood = 3,       //△
		Bad = 4                 //-
	}
}
