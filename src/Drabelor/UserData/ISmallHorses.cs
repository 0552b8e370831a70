/*
 * Horse collection extending IHorseList and IOutHorseList with filtered lists (new, birthed,
 * forced retirement, in-stable) and a bool check of whether a horse parameter set may enter the
 * stable.
 */
using System.Collections.Generic;
using UniRx;
using VELBEVEX.Network;
using Turf;

namespace Drabelor.UserData
{
    /// <summary>
    /// Defines Querying horses
    /// 所有馬の和名の付け方を管理するインターフェース
    /// </summary>
    public interface ISmallHorses : IHorseList<Horse>, IOutHorseList<Horse>
    {
        List<Horse> GetNewHorses();

        List<Horse> GetBirthedHorses();

        /// <summary>
        /// The new modifier hides any inherited CreateNewHorse, so calls made through ISmallHorses
        /// bind to this declaration.
        /// </summary>
        new Horse CreateNewHorse();

        /// <summary>
        /// 強制退厩一覧を取得
        /// </summary>
        /// <returns></returns>
        List<Horse> GetForcedRetirementHorses();

        List<Horse> GetInStableHorses();

        //入厩できるかの判定
        bool CanInStable(RaceHorseParam horseParam);
    }
}
