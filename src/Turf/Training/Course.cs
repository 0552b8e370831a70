/*
 * Training course kinds, a separate enum from the racecourse Course in Turf.
 */
namespace Turf.Training
{
	public enum Course
	{
		Turf = 1,
		Dirt = 2,
		Woodchips = 3,
		Slope = 4,
		Gate = 5,
		Pool = 6
	}
}
