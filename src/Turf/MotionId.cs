using Sim;

namespace Turf
{
	public enum MotionId
	{
		/// <summary>
		/// Stop is zero, so a default MotionId means stopped.
		/// </summary>
		Stop = 0,   //停止中
		Run = 1,     //走行中
		Whip = 2,   //ムチ
		Spurt = 3,  //スパート
		Kakari = 4,     //掛かり
		Start = 5,   //スタート
	}
}
