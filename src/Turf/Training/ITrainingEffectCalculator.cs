/*
 * Turns a course, run kind and strength into a DifferenceHorseParameters result.
 */
namespace Turf.Training
{
	public interface ITrainingEffectCalculator
	{
		DifferenceHorseParameters GetTrainingEffect(Course course, Run run, Strength strength);
	}
}
