using System;
using System.Linq;
using Sim;

namespace Turf.Announcer
{
	/// <summary>
	/// Reads the race at the moment a line is chosen: who leads, who is beside the horse a line
	/// talks about, who broke well, who is closing. TagData names horses from these indices, all of
	/// them horse indices (horseNo), -1 where there is none. Decision accepts a table row only when
	/// the horses its condition code needs are there:
	///   0: no condition
	///   1: a horse runs inside the target horse (ti)
	///   2: a horse runs outside the target horse (to)
	///   3: a horse is closing on the leader (spurt1)
	///   4: the leader is at least one length clear (bashin)
	/// </summary>
	public class Selector
	{
		/// <summary>
		/// 1馬身 in distance.
		/// </summary>
		private const float Length = 2.4f;

		public int TargetOrder { get; private set; }
		public int TargetHorse { get; private set; }
		public int TargetHorseInside { get; private set; }
		public int TargetHorseOutside { get; private set; }
		/// <summary>
		/// The horses in running order, the leader first.
		/// </summary>
		public Horse[] OrderHorses { get; private set; }
		public int UserHorseIndex { get; private set; }
		public int FavoriteHorseIndex { get; private set; }
		/// <summary>
		/// Horse indices in finishing order.
		/// </summary>
		public int[] OrderArrival { get; private set; }
		public int FastestHorseIndex { get; private set; }
		public int SpurtHorseIndex { get; private set; }
		/// <summary>
		/// The two horses furthest ahead one second after the start.
		/// </summary>
		public int[] FineStartIndices { get; private set; }
		/// <summary>
		/// The horse furthest behind one second after the start.
		/// </summary>
		public int[] PoorStartIndices { get; private set; }
		/// <summary>
		/// The leader's lead over the second, in lengths.
		/// </summary>
		public int NumberBashin { get; private set; }

		public bool Decision(Conditions cond, XlsxData row)
		{
			this.read(cond);
			switch (row.Condition)
			{
				case 1: return this.TargetHorseInside >= 0;
				case 2: return this.TargetHorseOutside >= 0;
				case 3: return this.SpurtHorseIndex >= 0;
				case 4: return this.NumberBashin >= 1;
				default: return true;
			}
		}

		private void read(Conditions cond)
		{
			var record = RaceManager.RunningRecord;
			var horses = cond.Horses;
			var count = horses.Length;
			var indices = Enumerable.Range(0, count);

			this.OrderHorses = horses.OrderByDescending(h => h.distance).ThenBy(h => h.horseNo).ToArray();
			this.TargetOrder = cond.TargetOrder;
			this.TargetHorse = cond.TargetOrder < count ? this.OrderHorses[cond.TargetOrder].horseNo : -1;
			this.TargetHorseInside = this.beside(horses, -1);
			this.TargetHorseOutside = this.beside(horses, 1);
			this.UserHorseIndex = Array.FindIndex(RaceManager.HorseParams, h => h.UserHorse);
			// 1番人気: the best reporters' marks, a lower sum being better.
			this.FavoriteHorseIndex = RaceManager.Ratings == null ? 0
				: indices.OrderBy(i => RaceManager.Ratings[i].Sum(r => (int)r)).First();
			var orders = record.GetAllHorseOrder();
			this.OrderArrival = indices.OrderBy(i => orders[i]).ToArray();
			this.FastestHorseIndex = indices.OrderBy(i => record.GetFurlongTime3(i)).First();

			var startFrame = RunningRecord.FramesPerSecond;
			var atStart = indices.OrderByDescending(i => record.RestorePosition(startFrame, i)[0]).ThenBy(i => i).ToArray();
			this.FineStartIndices = atStart.Take(2).ToArray();
			this.PoorStartIndices = atStart.Skip(count - 1).ToArray();

			this.NumberBashin = count < 2 ? 0 : (int)((this.OrderHorses[0].distance - this.OrderHorses[1].distance) / Length);

			// Closing: faster over the last second than the leader, and not the leader itself.
			var frame = cond.Time * RunningRecord.FramesPerSecond;
			Func<int, float> gain = i => record.RestorePosition(frame, i)[0] - record.RestorePosition(frame - RunningRecord.FramesPerSecond, i)[0];
			var leader = this.OrderHorses[0].horseNo;
			var closer = indices.Where(i => i != leader && gain(i) > gain(leader)).OrderByDescending(gain).ToArray();
			this.SpurtHorseIndex = cond.Distance > 0 && closer.Length > 0 ? closer[0] : -1;
		}

		/// <summary>
		/// The nearest horse within a length of the target on the given side (lower lanes are
		/// inside).
		/// </summary>
		private int beside(Horse[] horses, int side)
		{
			if (this.TargetHorse < 0)
			{
				return -1;
			}
			var target = horses.First(h => h.horseNo == this.TargetHorse);
			var near = horses.Where(h => h.horseNo != target.horseNo
				&& Math.Abs(h.distance - target.distance) <= Length
				&& Math.Sign(h.lane - target.lane) == side)
				.OrderBy(h => Math.Abs(h.lane - target.lane))
				.ToArray();
			return near.Length > 0 ? near[0].horseNo : -1;
		}
	}
}
