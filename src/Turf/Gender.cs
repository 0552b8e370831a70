/*
 * Horse gender and race gender-condition enums, numbered upward from one.
 */
namespace Turf
{
	public enum Gender
	{
		Male = 1,
		Female = 2,
		Gelding = 3,
		None = 4
	}

	public enum GenderCondition
	{
		None = 1,
		Female = 2
	}
}
