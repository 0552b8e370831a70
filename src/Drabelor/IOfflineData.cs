/*
 * Declares master-data access for pedigree tables and a small-horse namer, each with a UniRx load
 * call and a getter.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using UniRx;

namespace Drabelor
{
    /// <summary> オフラインデータ(マスター)操作のインターフェース定義 </summary>
    public interface IOfflineData
    {
        List<Turf.PedigreeTable> PedigreeTables { get; }

        IObservable<Unit> LoadPedigree();

        IObservable<ISmallHorseNamer> LoadHorseNamer();

        ISmallHorseNamer HorseNamer { get; }
    }
}
