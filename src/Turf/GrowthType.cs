/*
 * Growth-rate types, first and second halves, and horse class types, all numbered from one.
 */
namespace Turf
{
	//成長力
	public enum GrowthType
	{
		VeryEarly = 1,   //早くに成長する
		Early = 2,               //やや早く成長する
		Normal = 3,       //普通
		Late = 4,               
		Hold = 5,               
	}

	public enum Half
	{
		First = 1,
		Second = 2
	}

	/// <summary>
	/// Classes here rise with the value, the reverse of Grade: NewHorse is 1 here but 8 in Grade.
	/// </summary>
	public enum HorseType
	{
		NewHorse=1,
		NoneVictory=2,
		Under500=3,
		Under1000=4,
		Under1600=5,
		Open=6,
		Junior=7,
		Dam=8,
		Sire=9,
		Num=10
	}

}
