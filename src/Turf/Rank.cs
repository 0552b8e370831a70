/*
 * Aptitude ranks D to SS; First shares value 1 with D, so the two compare equal.
 */
namespace Turf
{
	//条件別の適性
	public enum Rank
	{
		First = 1,	// 着順の1着
		D = 1,
		C = 2,
		B = 3,
		A = 4,
		AA = 5,
		S = 6,
		SS = 7,
		Num = 8
	}

	//条件
	public enum RankCondition
	{
		None = 0,
		SS = 1,
		S = 2,
		AA = 3,
		A = 4,
		B = 5,
		C = 6,
		Num = 7
	}
}
