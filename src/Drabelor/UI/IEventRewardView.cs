using System;
using System.Collections.Generic;
using UniRx;

namespace Drabelor.UI
{
    /// <summary>
    /// イベント報酬のビューのインターフェイスです
    /// </summary>
    public interface IEventRewardView : IEventView
    {
        /// <summary>
        /// ビューの初期化
        /// </summary>
        /// <param name="isHalfRankingAggregated">中間ランキングが集計されたかどうか</param>
        /// <param name="isFinalRankingAggregated">最終ランキングが集計されたかどうか</param>
        void Initialize(bool isHalfRankingAggregated, bool isFinalRankingAggregated);

        /// <summary>
        /// ポイント達成報酬を表示する
        /// </summary>
        /// <param name="rewards">ポイント達成報酬の情報</param>
        /// <param name="totalPoint">所持しているイベントポイントの合計</param>
        void CreateRewardPoint(List<EventPointRewardCondition> rewards, long totalPoint, string coution);

        /// <summary>
        /// 中間ランキングポイント報臭を表示する
        /// </summary>
        /// <param name="rewards">ポイント達成報酬の情報</param>
        /// <param name="totalPoint">所持しているイベントポイントの合計</param>
        /// <param name="coution">注釈</param>
        /// <param name="aggregated">順位が集計されているかどうか</param>
        void CreateInterimRanking(List<EventRankingRewardCondition> rewards, long totalPoint, string coution, bool aggregated);

        /// <summary>
        ///  最終ランキングポイント報臭を表示する
        /// </summary>
        /// <param name="rewards">ランキング達成報酬の情報</param>
        /// <param name="totalPoint">所持しているイベントポイントの合計</param>
        /// <param name="coution">注釈</param>
        /// <param name="aggregated">順位が集計されているかどうか</param>
        void CreateFinalRanking(List<EventRankingRewardCondition> rewards, long totalPoint, string coution, bool aggregated);

        /// <summary>
        /// スクロールビューのポジション
        /// </summary>
        float ScrollRectPosition { get; set; }

        /// <summary>
        /// タブの変更
        /// </summary>
        IObservable<int> OnTabChanged { get; }

        /// <summary>
        /// 報酬の受け取り
        /// </summary>
        IObservable<List<EventRewardItem>> OnReceive { get; }

        /// <summary>
        /// 戻る処理
        /// </summary>
        IObservable<UniRx.Unit> OnBackClick { get; }
    }
}
