/*
 * Race weather states, numbered from Fine at 1 to Rain at 3.
 */
namespace Turf
{
	//天気
	public enum Weather
	{
		Fine = 1,
		Cloudy = 2,
		Rain = 3
	}
}
