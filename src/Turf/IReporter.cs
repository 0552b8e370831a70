/*
 * Maps a number to a Rating mark through one CalcRating method.
 */
namespace Turf
{
	public interface IReporter
	{
		Rating CalcRating(int number);
	}
}
