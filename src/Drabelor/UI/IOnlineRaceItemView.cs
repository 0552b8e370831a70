using System;
using UniRx;
using Turf;

namespace Drabelor.UI
{
    /// <summary>
    /// オンラインレースのビューのインターフェイスです
    /// </summary>
    public interface IOnlineRaceItemView : IRaceSelectView
    {
        /// <summary>
        /// レースの開始時刻
        /// </summary>
        DateTime StartTime { set; }
        
        /// <summary>
        /// エントリーの締め切り時刻
        /// </summary>
        DateTime EntryClosingTime { set; }

        /// <summary>
        /// エントリーの開始時刻
        /// </summary>
        DateTime EntryOpeningTime { set; }

        /// <summary>
        /// エントリーの開始時刻までの残り時間
        /// </summary>
        TimeSpan RemainderEntryOpeningTime { set; }

        /// <summary>
        /// エントリーの締め切り時刻までの残り時間
        /// </summary>
        TimeSpan RemainderEntryClosingTime { set; }

        /// <summary>
        /// APの数値
        /// </summary>
        int AP { set; }

        /// <summary>
        /// レースの状態
        /// </summary>
        OnlineRaceItem.EntryState State { set; }

        /// <summary>
        /// レースの登録数
        /// </summary>
        int EntryCount { set; }

        /// <summary>
        /// レースの条件
        /// エントリー条件でランクの指定があった場合表示する。
        /// ULS.D等
        /// </summary>
        RankCondition RankCondition { set; }

        /// <summary>
        ///  オーナー名
        /// </summary>
        string OwnerName { set; }

        /// <summary>
        ///  オーナーのレベル
        /// </summary>
        int OwnerLevel { set; }

        /// <summary>
        ///  オーナーのコメント
        /// </summary>
        string OwnerComment { set; }
    }
}
