/*
 * Training run kinds, with None as zero and the default value.
 */
namespace Turf.Training
{
	public enum Run
	{
		None = 0,
		Single = 1,
		Parallel = 2
	}
}
