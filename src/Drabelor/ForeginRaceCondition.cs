/*
 * Decides whether a horse may enter by counting its first-place finishes in the listed races and
 * comparing that count with the required number of wins, counting either every win or each listed
 * race once.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Drabelor
{

    /// <summary>
    /// 遠征レース出走条件
    /// </summary>
    public class ForeginRaceCondition
    {

        /// <summary>
        /// 条件レースリスト
        /// </summary>
        HashSet<int> ConditionRaceList { get; set; }
        /// <summary>
        ///  必要勝利回数
        /// </summary>
        int CountWin { get; set; }
        /// <summary>
        /// 同じレースの勝利を累計で数えるかどうか
        /// </summary>
        bool IsAccumulative { get; set; }


        public override string ToString()
        {
            return string.Format("[ForeginRaceConditionData: ConditionRaceList={0}, CountWin={1}, IsAccumulative={2}]", ConditionRaceList, CountWin, IsAccumulative);
        }

        public ForeginRaceCondition(int[] conditionRaceList, int countWin, bool isAccumulative)
        {
            // Duplicate race IDs in the input array collapse into one entry.
            ConditionRaceList = new HashSet<int>(conditionRaceList);
            CountWin = countWin;
            IsAccumulative = isAccumulative;
        }

        public ForeginRaceCondition(VELBEVEX.Network.UserAssets.ResponseBody.BasicData.ForeginRaceConditionData data)
            : this(data.ConditionRaceList, data.CountWin, data.IsAccumulative)
        {

        }

        public bool CanEntry(Horse h)
        {

            // Keeps only first-place results and then only those whose race ID is in the condition
            // set.
            var wins = h.HorseRaces.Where(r => r.Order == 1).Select(r => r.Race.RaceId).Where(id => ConditionRaceList.Contains(id));
            // Winning race 5 twice and race 7 once gives 3 when accumulative, or 2 when only
            // distinct races count.
            var winCount = IsAccumulative ? wins.Count() : wins.Distinct().Count();



            // A required count of zero or less lets any horse enter, even one with no wins.
            return CountWin <= winCount;
        }
    }
}
