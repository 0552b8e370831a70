using System;

namespace Turf
{
	/// <summary>
	/// One race: where and how it is run. Stored in the race masters, so its values are fields.
	/// </summary>
	[Serializable]
	public class RaceParam
	{
		public int RaceId;
		public int RaceNum;
		public string Name;
		public Course Course;
		public Grade Grade;
		public AgeCondition AgeCondition;
		public GenderCondition GenderCondition;
		public Rotation Rotation;
		public InOut InOut;
		public bool IsSlope;
		public bool IsLocal;
		public Ground Ground;
		public GroundCondition GroundCondition;
		public GroundCondition TurfCondition;
		public GroundCondition DirtCondition;
		public bool CherryBlossoms;
		public int PrizeMoney;
		public int Distance;
		public Weather Weather;
		public int HorseNum;
		public RaceMode RaceMode;
		public bool IsOnlineRace;
		public bool IsOwnersRace;
	}

	/// <summary>
	/// 騎手
	/// </summary>
	[Serializable]
	public class JockeyParam
	{
		public int Id;
		public string Name;
		public JockeyRank Rank;
		public int AddSpeed;
		public int AddStamina;
		public int AddGuts;
		public int SkillId;
	}

	/// <summary>
	/// 騎手スキル
	/// </summary>
	[Serializable]
	public class JockeySkillParam
	{
		public int Id;
		public string Name;
		public int Level;
	}

	/// <summary>
	/// 馬主とその勝負服
	/// </summary>
	[Serializable]
	public class OwnerParam
	{
		public int Id;
		public string Name;
		public int WearPattern;
		public int SleevePattern;
		public int WearBaseColor;
		public int WearPatternColor;
		public int SleeveBaseColor;
		public int SleevePatternColor;
	}

	/// <summary>
	/// 血統表: the sire, the dam and the dam's sire.
	/// </summary>
	[Serializable]
	public class PedigreeTable
	{
		public int Id;
		public string Sire;
		public string Dam;
		public string DamSire;
		public LineageType Lineage;
	}

	/// <summary>
	/// Which way the horse's condition is moving.
	/// </summary>
	public enum ConditionDirection
	{
		Down = -1,
		Keep = 0,
		Up = 1,
	}

	/// <summary>
	/// The game's calendar: year and week of play.
	/// </summary>
	[Serializable]
	public class Progress
	{
		public int Years;
		public int Weeks;
	}

	public class Pedigree { }

	public class SingleRaceParam { }
}
