/*
 * Nicks types from None at 1 to Triple at 4, with Num one past.
 */
namespace Turf
{	
	public enum NicksType
	{
		None = 1,
		Single = 2,
		Double = 3,
		Triple = 4,
		Num = 5
	};

}
