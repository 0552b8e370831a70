/*
 * A running-style picker with a write-only recommendation, a reactive user choice and an
 * Initialize call.
 */
#pragma warning disable 1591

using UniRx;
using Turf;

namespace Drabelor
{
    public interface IRunningStyleBoxView
    {
        RunningStyle Recommend { set; }
        ReactiveProperty<RunningStyle> UserSelectStyle { get; }
        void Initialize();
    }
}
