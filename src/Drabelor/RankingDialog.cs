#pragma warning disable 1591

namespace Drabelor
{
    /// <summary> ランキングの表示範囲 </summary>
    public enum RankingRangeType
    {
        /// <summary>
        /// Own is 1 and Top is 2; Num is 3, one past Top.
        /// </summary>
        Own = 1,    // 自分の順位周辺
        Top,        // 上位
        Num,        // enum項目数
    }

    /// <summary> ランキング報酬の種類 </summary>
    public enum RankingRewardType
    {
        Achievement = 1,
        Rank,
        User,
        Num,        // enum項目数
    }

    /// <summary> ランキングのシーズン </summary>
    public enum RankingSeasonType
    {
        /// <summary>
        /// Num is 3, one past Before.
        /// </summary>
        Current = 1,    // 今シーズン
        Before,         // 前シーズン
        Num,            // enum項目数
    }
}
