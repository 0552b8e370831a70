using System.Collections.Generic;
using UniRx;
using VELBEVEX.Network;

namespace Drabelor.UserData
{
    /// <summary>
    /// Defines Querying horses
    /// 繁殖用の種牡馬を管理するインターフェース
    /// </summary>
    public interface IStallions : IHorseList<Horse>, IOutHorseList<Horse>
    {
        /// <summary>
        /// 強制退厩一覧を取得
        /// </summary>
        /// <returns></returns>
        List<Horse> GetForcedRetirementHorses();

        /// <summary>
        /// 事前通知を受けた強制退厩一覧を取得
        /// </summary>
        /// <returns></returns>
        List<Horse> GetForcedRetirementAlertHorses();
    }
}
