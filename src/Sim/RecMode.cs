/*
 * Simulation and overwrite modes for recording, declared in the Sim namespace.
 */
using Turf;

namespace Sim
{
	public enum RecMode
	{
		Simulation,
		OverWrite
	}
}
