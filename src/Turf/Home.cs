/*
 * Enums for rail side, jockey rank and type, home flag, five-step levels, lineage types, finishing
 * margins and mix factors, each numbered from one.
 */
namespace Turf
{
	//ホームストレッチ直走に沿った向き
	public enum InOut
	{
		None = 1, //直線等、該当なし
		In = 2, //内ラチ寄り
		Out = 3 //外ラチ寄り
	}

	public enum JockeyRank
	{
		/// <summary>
		/// SS holds 1 and E holds 7, so comparing values orders SS before E.
		/// </summary>
		SS = 1,
		S = 2,
		A = 3,
		B = 4,
		C = 5,
		D = 6,
		E = 7
	}

	public enum Home
	{
		IsHome = 1,
		IsNotHome = 2
	}

	public enum JockeyType
	{
		Rookie = 1,
		Normal = 2,
		Club = 3
	}

	public enum Level5
	{
		L1 = 1,
		L2 = 2,
		L3 = 3,
		L4 = 4,
		L5 = 5,
		/// <summary>
		/// Num is one past L5, so an array of Num entries takes L1 to L5 as indexes with slot 0
		/// unused.
		/// </summary>
		Num = 6
	}

	public enum LineageType
	{
		Eclipse = 1,
		Fairway = 2,
		Hamptom = 3,
		Herod = 4,
		Himyar = 5,
		NativeDancer = 6,
		Nasrullah = 7,
		Nearctic = 8,
		Matchem = 9,
		StSimon = 10,
		Swynford = 11,
		Phalaris = 12,
		RoyalCharger = 13,
		Teddy = 14,
		TomFool = 15,
		Num = 16
	}

	public enum MarginId
	{
		/// <summary>
		/// Margin ids rise with the gap: the trailing values grow from 0.05 at Hana to 1.75 at
		/// Length3_12, and members from Length4 to Taisa carry no value.
		/// </summary>
		Dou = 1,//ハナ差未満の場合
		Hana = 2,//0.05
		Atama = 3,//0.1
		Kubi = 4,//0.15
		Length0_12 = 5,//0.25
		Length0_34 = 6,//0.35
		Length1 = 7,//0.45
		Length1_14 = 8,//0.55
		Length1_12 = 9,//0.75
		Length1_34 = 10,//0.85
		Length2 = 11,//0.95
		Length2_12 = 12,//1.25
		Length3 = 13,//1.45
		Length3_12 = 14,//1.75
		Length4 = 15,
		Length5 = 16,
		Length6 = 17,
		Length7 = 18,
		Length8 = 19,
		Length9 = 20,
		Length10 = 21,
		Taisa = 22,
	}

	public enum MixFactor
	{
		None = 1,
		Speed = 2,
		Stamina = 3,
		Agility = 4,
		Guts = 5,
		Temper = 6,
		Mild = 7,
		Sprinter = 8,
		LongDist = 9,
		Early = 10,
		Late = 11,
		Keeped = 12,
		Dirt = 13
	}
}
