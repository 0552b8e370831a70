using System.Linq;
using Turf;
using UnityEngine;

namespace Sim
{
	/// <summary>
	/// The race as it is being shown: how far each horse has run and for how long.
	/// </summary>
	public interface IRacing
	{
		float CurrentTime { get; }

		/// <summary>
		/// 先頭馬の距離
		/// </summary>
		float GetFirstHorseDistance();

		/// <summary>
		/// Every horse in running order, the leader first (the announcer takes a horse's place in
		/// this array for its place in the field); horseNo is its index among RaceManager's horses.
		/// </summary>
		Horse[] GetHorseDistanceArray();
	}

	/// <summary>
	/// Replays RaceManager's recorded run in game time while it is enabled; the host may move
	/// CurrentTime (a skip).
	/// </summary>
	public class Racing : MonoBehaviour, IRacing
	{
		public float CurrentTime { get; set; }

		void Update()
		{
			this.CurrentTime += Time.deltaTime;
		}

		public float GetFirstHorseDistance()
		{
			return this.GetHorseDistanceArray().Max(h => h.distance);
		}

		public Horse[] GetHorseDistanceArray()
		{
			var frame = this.CurrentTime * RunningRecord.FramesPerSecond;
			return Enumerable.Range(0, RaceManager.HorseParams.Length).Select(i =>
			{
				var position = RaceManager.RunningRecord.RestorePosition(frame, i);
				return new Horse
				{
					horseNo = i,
					horseId = RaceManager.HorseParams[i].HorseId,
					distance = position[0],
					lane = position[1],
				};
			}).OrderByDescending(h => h.distance).ThenBy(h => h.horseNo).ToArray();
		}
	}

	public static class RacingUtil
	{
		/// <summary>
		/// The time at which the first horse to get there reached the distance from the start.
		/// </summary>
		public static float GetTopHorseTimeAtPathDistance(float distance)
		{
			var record = RaceManager.RunningRecord;
			for (int frame = 0; frame < record.FrameNum; frame++)
			{
				for (int i = 0; i < RaceManager.HorseParams.Length; i++)
				{
					if (record.RestorePosition(frame, i)[0] >= distance)
					{
						return (float)frame / RunningRecord.FramesPerSecond;
					}
				}
			}
			return (float)record.FrameNum / RunningRecord.FramesPerSecond;
		}
	}
}
