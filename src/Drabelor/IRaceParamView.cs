/*
 * A view that accepts a RaceParam through a write-only setter.
 */
#pragma warning disable 1591

namespace Drabelor
{
    public interface IRaceParamView : IGameObject
    {
        Turf.RaceParam RaceParam { set; }
    }
}
