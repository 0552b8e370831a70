//棒状況判定
namespace Sim
{
	/// <summary>
	/// Outcomes of a simulation run; OK is zero, so a default SimResult reads as OK.
	/// </summary>
	public enum SimResult
	{
		OK,
		TooFast,
		TooLate,
		DepthOver
	}
}
