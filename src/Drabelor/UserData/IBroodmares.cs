using UniRx;
using System.Collections.Generic;
using VELBEVEX.Network;

namespace Drabelor.UserData
{

    /// <summary>
    /// Defines Querying horses
    /// 繁殖用の繁殖牝馬を管理するインターフェース
    /// </summary>
    public interface IBroodmares : IHorseList<Horse>, IOutHorseList<Horse>
    {
        /// <summary>
        /// 強制退厩一覧を取得
        /// </summary>
        /// <returns></returns>
        List<Horse> GetForcedRetirementHorses();
    }
}
