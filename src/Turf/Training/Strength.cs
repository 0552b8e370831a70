/*
 * Training strengths from None at zero through Strongest at three.
 */
namespace Turf.Training
{
	public enum Strength
	{
		None = 0,
		Breezing = 1,
		Strong = 2,
		Strongest = 3
	}
}
