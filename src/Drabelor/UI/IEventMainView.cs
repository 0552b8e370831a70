using System;
using UniRx;

namespace Drabelor.UI
{
    /// <summary>
    /// イベントメインビューのインターフェイスです
    /// </summary>
    public interface IEventMainView : IEventView
    {
        /// <summary>
        /// イベントメインクリック
        /// </summary>
        IObservable<UniRx.Unit> OnMainClick { get; }

        /// <summary>
        /// イベントショップクリック
        /// </summary>
        IObservable<UniRx.Unit> OnShopClick { get; }

        /// <summary>
        /// イベントルールクリック
        /// </summary>
        IObservable<UniRx.Unit> OnRuleClick { get; }

        /// <summary>
        /// イベント報酬クリック
        /// </summary>
        IObservable<UniRx.Unit> OnRewardClick { get; }

        /// <summary>
        /// ランキングクリック
        /// </summary>
        IObservable<UniRx.Unit> OnRankingClick { get; }

        /// <summary>
        /// 戻る処理
        /// </summary>
        IObservable<UniRx.Unit> OnBackClick { get; }

        /// <summary>
        /// ロード
        /// </summary>
        IObservable<UniRx.Unit> OnLoaded { get; }

        /// <summary>
        /// Viewの初期化
        /// </summary>
        /// <param name="eventDetail">表示するイベント情報</param>
        void Initialize(EventDetailParam eventDetail);

        /// <summary>
        /// イベント画面を表示する
        /// </summary>
        void Show();

        /// <summary>
        /// イベント画面を非表示にする
        /// </summary>
        void Hide();

        /// <summary>
        /// イベント表示の際の設定
        /// </summary>
        /// <param name="_event"></param>
        void SetEvent(EventDetailParam _event);
    }
}
