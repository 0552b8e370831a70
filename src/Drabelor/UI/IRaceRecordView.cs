using UnityEngine;

namespace Drabelor.UI
{
    /// <summary>
    /// レースのリストのビューのインターフェイスです
    /// </summary>
    public interface IRaceRecordView
    {
        /// <summary>
        /// 主戦騎手名 
        /// </summary>
        string Jokcey { set; }

        /// <summary>
        /// 累計収支
        /// </summary>
        int TotalPrize { set; }
        
        /// <summary>
        /// 獲得賞金
        /// </summary>
        int PrizeMoney { set; }

        /// <summary>
        /// 累計勝利数
        /// </summary>
        int TotalWin { set; }

        /// <summary>
        /// 累計出走数
        /// </summary>
        int TotalEntry { set; }

        /// <summary>
        /// Turf左回りの戦績
        /// </summary>
        TotalOrderRecord LeftTurf { set; }

        /// <summary>
        /// Turf右回りの戦績
        /// </summary>
        TotalOrderRecord RightTurf { set; }

        /// <summary>
        /// Dirt左回りの戦績
        /// </summary>
        TotalOrderRecord LeftDirt { set; }

        /// <summary>
        /// Dirt右回りの戦績
        /// </summary>
        TotalOrderRecord RightDirt { set; }
    }
}
