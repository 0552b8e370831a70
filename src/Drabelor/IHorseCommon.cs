/*
 * Declares pedigree requests for a horse, with an overload that also takes a user id; both yield a
 * CommandBase.
 */
#pragma warning disable 1591
using System;

using Drabelor.GameSystem.IO;

using UniRx;

namespace Drabelor
{
    public interface IHorseCommon
    {
        IObservable<VELBEVEX.Network.CommandBase> GetPedigree(HorseBase horse);
        IObservable<VELBEVEX.Network.CommandBase> GetPedigree(HorseBase horse, int userId);
    }
}
