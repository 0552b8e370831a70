/*
 * Holds the user's schedule list and a UniRx request that yields a CommandBase.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using VELBEVEX.Network;
using static VELBEVEX.Network.Common;

namespace Drabelor
{
    public interface ISchedule
    {
        List<ScheduleData> ScheduleList { get; set; }
        UniRx.IObservable<CommandBase> UserSchedule();
    }
}
