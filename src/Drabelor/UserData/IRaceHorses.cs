using System.Collections.Generic;
using UniRx;
using VELBEVEX.Network;

namespace Drabelor.UserData
{
    /// <summary>
    /// Defines Querying horses
    /// 所持馬の情報を得る
    /// </summary>
    public interface IRaceHorses : IHorseList<Horse>, IOutHorseList<Horse>
    {
        /// <summary>
        /// 強制退厩一覧を取得
        /// </summary>
        /// <returns></returns>
        List<Horse> GetForcedRetirementHorses();
    }
}
