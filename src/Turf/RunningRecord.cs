using System;
using System.Collections.Generic;
using System.Linq;

namespace Turf
{
	/// <summary>
	/// The recorded run of a race: each horse's distance from the start and lane, FramesPerSecond
	/// frames a second. Finish times, orders and margins are read off the positions.
	/// </summary>
	public class RunningRecord : IRunningRecord
	{
		public const int FramesPerSecond = 30;

		private readonly List<float[]> distances = new List<float[]>();
		private readonly List<float[]> lanes = new List<float[]>();
		private readonly int horseNum;
		private readonly float goal;
		private float[] finishTimes;

		// 着差: the largest time gap, in seconds, that each margin stands for. Beyond the last
		// is 大差.
		private static readonly float[] marginTimes =
		{
			0f, 0.05f, 0.1f, 0.15f, 0.25f, 0.35f, 0.45f, 0.55f, 0.75f, 0.85f, 0.95f, 1.25f, 1.45f, 1.75f,
			2.25f, 2.75f, 3.25f, 3.75f, 4.25f, 4.75f, 5.25f,
		};

		public RunningRecord(int horseNum, float goal)
		{
			this.horseNum = horseNum;
			this.goal = goal;
		}

		/// <summary>
		/// Adds one frame: each horse's distance from the start and its lane.
		/// </summary>
		public void Record(float[] distance, float[] lane)
		{
			this.distances.Add((float[])distance.Clone());
			this.lanes.Add((float[])lane.Clone());
			this.finishTimes = null;
		}

		public int FrameNum { get { return this.distances.Count; } }

		public uint[] PositionBuffer { get; private set; }

		public uint[] MotionBuffer { get; private set; }

		public int[] HorseFrameNum { get; private set; }

		public int[] HorseMotionNum { get; private set; }

		public int[] SpurtFrame { get; private set; }

		public bool IsFinished(int frame)
		{
			return Enumerable.Range(0, this.horseNum).All(i => this.IsHorseFinished(frame, i));
		}

		public bool IsHorseFinished(int frame, int horseIndex)
		{
			return this.RestorePosition(frame, horseIndex)[0] >= this.goal;
		}

		public bool IsHorseFinishedByFloatFrame(float frame, int horseIndex)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// The horse's distance and lane at a frame, between recorded frames by straight line, held
		/// at the last frame after the end.
		/// </summary>
		public float[] RestorePosition(float frame, int horseIndex)
		{
			if (this.distances.Count == 0)
			{
				return new float[] { 0f, 0f };
			}
			var clamped = Math.Max(0f, Math.Min(frame, this.distances.Count - 1));
			int low = (int)clamped;
			int high = Math.Min(low + 1, this.distances.Count - 1);
			float t = clamped - low;
			return new float[]
			{
				this.distances[low][horseIndex] + (this.distances[high][horseIndex] - this.distances[low][horseIndex]) * t,
				this.lanes[low][horseIndex] + (this.lanes[high][horseIndex] - this.lanes[low][horseIndex]) * t,
			};
		}

		public MotionId RestoreMotion(int frame, int horseIndex)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Seconds from the start until the horse reached the distance; MaxValue if it never did.
		/// </summary>
		private float timeAt(int horseIndex, float distance)
		{
			for (int frame = 0; frame < this.distances.Count; frame++)
			{
				var d = this.distances[frame][horseIndex];
				if (d >= distance)
				{
					if (frame == 0)
					{
						return 0f;
					}
					var before = this.distances[frame - 1][horseIndex];
					return (frame - 1 + (distance - before) / (d - before)) / FramesPerSecond;
				}
			}
			return float.MaxValue;
		}

		public float GetFinishTime(int horseIndex)
		{
			if (this.finishTimes == null)
			{
				this.finishTimes = Enumerable.Range(0, this.horseNum).Select(i => this.timeAt(i, this.goal)).ToArray();
			}
			return this.finishTimes[horseIndex];
		}

		/// <summary>
		/// 1-based finishing order; the lower horse index goes first on equal times.
		/// </summary>
		public int GetHorseOrder(int horseIndex)
		{
			return this.GetAllHorseOrder()[horseIndex];
		}

		public int[] GetAllHorseOrder()
		{
			var ranked = Enumerable.Range(0, this.horseNum).OrderBy(i => this.GetFinishTime(i)).ThenBy(i => i).ToList();
			return Enumerable.Range(0, this.horseNum).Select(i => ranked.IndexOf(i) + 1).ToArray();
		}

		/// <summary>
		/// The margin (MarginId) to the horse one place ahead; for the winner, to the second.
		/// </summary>
		public int GetHorseMargin(int horseIndex)
		{
			var orders = this.GetAllHorseOrder();
			if (this.horseNum < 2)
			{
				return (int)MarginId.Taisa;
			}
			int order = orders[horseIndex];
			int other = Array.IndexOf(orders, order == 1 ? 2 : order - 1);
			var gap = Math.Abs(this.GetFinishTime(horseIndex) - this.GetFinishTime(other));
			for (int i = 0; i < marginTimes.Length; i++)
			{
				if (gap <= marginTimes[i] + 0.0005f)
				{
					return i + 1;
				}
			}
			return (int)MarginId.Taisa;
		}

		public int[] GetAllHorseMargin()
		{
			return Enumerable.Range(0, this.horseNum).Select(this.GetHorseMargin).ToArray();
		}

		/// <summary>
		/// 上がり3ハロン: the seconds the horse took over the last 600.
		/// </summary>
		public float GetFurlongTime3(int horseIndex)
		{
			return this.GetFinishTime(horseIndex) - this.timeAt(horseIndex, this.goal - 600f);
		}

		public float GetFurlongTime4(int horseIndex)
		{
			throw new NotSupportedException();
		}

		public float GetFurlongTime3()
		{
			throw new NotSupportedException();
		}

		public float GetFurlongTime4()
		{
			throw new NotSupportedException();
		}

		public float GetLapTime(int meter)
		{
			throw new NotSupportedException();
		}

		public float GetTimeByDist(float frame, int order, float restDist)
		{
			throw new NotSupportedException();
		}
	}
}
