using System;

namespace Turf
{
	/// <summary>
	/// How much something, such as a training session, changes a horse's parameters. Apply adds
	/// the differences to a horse and Unapply takes them off again, so Unapply then Apply leaves
	/// the horse as it was.
	/// </summary>
	[Serializable]
	public class DifferenceHorseParameters
	{
		public float DiffSpeed;
		public float DiffStamina;
		public float DiffGuts;
		public float DiffAgility;
		public float DiffTemper;
		public float DiffGate;
		public int DiffWeight;
		/// <summary>
		/// The change to the horse's weight change (DiffWeight).
		/// </summary>
		public int DiffDiffWeight;
		public int DiffCondition;
		public int DiffDistanceMin;
		public int DiffDistanceMax;

		public void Apply(RaceHorseParam horse)
		{
			this.add(horse, 1);
		}

		public void Unapply(RaceHorseParam horse)
		{
			this.add(horse, -1);
		}

		private void add(RaceHorseParam horse, int sign)
		{
			horse.Speed += sign * this.DiffSpeed;
			horse.Stamina += sign * this.DiffStamina;
			horse.Guts += sign * this.DiffGuts;
			horse.Agility += sign * this.DiffAgility;
			horse.Temper += sign * this.DiffTemper;
			horse.Gate += sign * this.DiffGate;
			horse.Weight += sign * this.DiffWeight;
			horse.DiffWeight += sign * this.DiffDiffWeight;
			horse.Condition += sign * this.DiffCondition;
			horse.DistanceMin += sign * this.DiffDistanceMin;
			horse.DistanceMax += sign * this.DiffDistanceMax;
		}
	}
}
