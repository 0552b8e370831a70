/*
 * Body size classes and three-step constitution levels, both numbered upward from zero.
 */
namespace Turf
{
	//馬のサイズ
	public enum BodySize
	{
		SS = 0,
		S = 1,
		M = 2,
		L = 3,
		LL = 4,
		XL = 5
	}

	//馬体重
	public enum Constitution
	{
		Weak = 0,
		Normal = 1,
		Strong = 2
	}
}
