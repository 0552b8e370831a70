using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UniRx;

namespace Drabelor.UI
{
    /// <summary>
    /// オーナーランキングのビューのインターフェイスです
    /// </summary>
    public interface IEventRankingView : IEventView
    {
        /// <summary>
        /// ビューの初期化
        /// </summary>
        /// <param name="totalEventPoint">自分がガチャで獲得したイベントポイント</param>
        /// <param name="notes">ランキングの注釈</param>
        /// <param name="isHalfRankingAggregated">中間ランキングが集計されたかどうか</param>
        /// <param name="isFinalRankingAggregated">最終ランキングが集計されたかどうか</param>
        void Initialize(int totalEventPoint, string notes, bool isHalfRankingAggregated, bool isFinalRankingAggregated);

        /// <summary>
        /// ランキングのリストを作成します
        /// </summary>
        /// <param name="owners">ランキングオーナーパラメータのリスト</param>
        void CreateList(List<EventRankingOwnerParam> owners);

        /// <summary>
        /// 自分ボタンのinteractable
        /// </summary>
        bool OwnButtonInteractable { set; }

        /// <summary>
        /// ランキングの範囲のトグルを取得するゲッター
        /// </summary>
        Toggle[] Toggles { get; }

        /// <summary>
        /// ランキングの種類をセットするメソッドです
        /// </summary>
        /// <param name="type">ランキングの種類</param>
        void SetContent(RankingRangeType type);

        /// <summary>
        /// 戻る
        /// </summary>
        IObservable<UniRx.Unit> OnBackClick { get; }
    }
}
