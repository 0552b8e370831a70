/*
 * Six read-only lists of FloatRange, one for each horse ability from speed through to gate.
 */
using System.Collections.Generic;

namespace Turf
{
	public interface IHorseParametersLevelData
	{
		IList<FloatRange> SpeedLevelRanges { get; }

		IList<FloatRange> StaminaLevelRanges { get; }

		IList<FloatRange> AgilityLevelRanges { get; }

		IList<FloatRange> TemperLevelRanges { get; }

		IList<FloatRange> GutsLevelRanges { get; }

		IList<FloatRange> GateLevelRanges { get; }
	}
}
