using UniRx;
using Turf;

namespace Drabelor.MasterData
{
    /// <summary>
    /// 騎手スキルマスターデータを提供するインターフェイスです
    /// </summary>
    public interface IJockeySkillMaster
    {
        /// <summary>
        /// 騎手スキルデータを取得します
        /// </summary>
        /// <param name="skillId"></param>
        /// <returns></returns>
        JockeySkillParam GetJockeySkill(int skillId);

        /// <summary>
        /// 指定したIDの騎手スキルのマスターパラメータを追加する
        /// </summary>
        /// <param name="skillId"></param>
        /// <param name="skill"></param>
        void Add(int skillId, JockeySkillParam skill);
    }
}
