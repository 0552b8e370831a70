/*
 * Read-only view of a recorded race: frame count, position and motion buffers, per-horse frame
 * counts, and queries for finishing, order, times and margins.
 */
namespace Turf
{
	public interface IRunningRecord
	{
		int FrameNum { get; }

		uint[] PositionBuffer { get; }

		uint[] MotionBuffer { get; }

		int[] HorseFrameNum { get; }
		
		int[] HorseMotionNum { get; }

		int[] SpurtFrame { get; }

		bool IsFinished(int frame);

		bool IsHorseFinished(int frame, int horseIndex);

		bool IsHorseFinishedByFloatFrame(float frame, int horseIndex);

		/// <summary>
		/// Takes a float frame, so a position can be asked for between whole recorded frames.
		/// </summary>
		float[] RestorePosition(float frame, int horseIndex);

		MotionId RestoreMotion(int frame, int horseIndex);

		int GetHorseOrder(int horseIndex);

		int[] GetAllHorseOrder();

		float GetFurlongTime3(int horseIndex);

		float GetFurlongTime4(int horseIndex);

		float GetFinishTime(int horseIndex);

		/// <summary>
		/// The overloads without a horse index give a furlong time for the race, not for one horse.
		/// </summary>
		float GetFurlongTime3();

		float GetFurlongTime4();

		int GetHorseMargin(int horseIndex);

		int[] GetAllHorseMargin();

		float GetLapTime(int meter);

		float GetTimeByDist(float frame, int order, float restDist);
	}
}
