/*
 * Delegate types for a state's enter hook and an update hook returning an int.
 */
using Turf;

namespace Sim
{
	#region TYPE
	public delegate void StateEnter();
	public delegate int StateUpdate();
	#endregion
}
