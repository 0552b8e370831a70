using System;

namespace Turf
{
	/// <summary>
	/// A horse's parameters, as a race, a training session or the horse masters use them. Stored
	/// in the masters, so its values are fields.
	/// </summary>
	[Serializable]
	public class RaceHorseParam
	{
		public int HorseId;
		public string Name;
		public Gender Gender;
		public int Age;
		public bool UserHorse;
		public RunningStyle RunningStyle;

		public float Speed;
		public float Stamina;
		public float Guts;
		public float Agility;
		public float Temper;
		public float Gate;

		public int Weight;
		public int DiffWeight;
		public int Condition;
		public ConditionDirection ConditionDirection;
		public int DistanceMin;
		public int DistanceMax;

		// 馬具
		public int Blinker;
		public int Cheek;
		public int Hood;
		public int Earmuff;
		public int Pacifier;
		public int ShadowRoll;
		public int BandageF;
		public int BandageR;

		/// <summary>
		/// A plain horse for previews and training partners: every value in the middle of its range
		/// and no tack.
		/// </summary>
		public static RaceHorseParam CreateSampleHorse()
		{
			return new RaceHorseParam
			{
				Name = "サンプルホース",
				Gender = Gender.Male,
				Age = 3,
				RunningStyle = RunningStyle.R3,
				Speed = 50,
				Stamina = 50,
				Guts = 50,
				Agility = 50,
				Temper = 50,
				Gate = 50,
				Weight = 480,
				Condition = 50,
				DistanceMin = 1600,
				DistanceMax = 2000,
			};
		}
	}
}
