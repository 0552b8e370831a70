using System;
using UniRx;

namespace Drabelor.UI
{
    /// <summary>
    /// イベント一覧のビューのインターフェイスです
    /// </summary>
    public interface IEventCardView
    {
        /// <summary>
        /// ビューを初期化します。
        /// 非表示にしたビューを再利用する場合に、初期状態にもどすためのメソッドです。
        /// 単一ビューを生成した場合は呼び出す必要はありません。
        /// </summary>
        void Initialize();

        /// <summary>
        /// ステータスをセットする
        /// </summary>
        /// <param name="id">イベントID</param>
        /// <param name="time">残り時間</param>
        /// <param name="bannerUrl">バナー画像URL</param>
        void SetState(int id, string time, string bannerUrl);

        /// <summary>
        /// 有効状態の設定する
        /// </summary>
        /// <param name="value">Size Of The Valid State To true Then Valid</param>
        void SetActive(bool value);

        /// <summary>
        /// 未読バッジを表示するかどうか?
        /// </summary>
        /// <param name="enabled">Whether to view the badge from unread</param>
        void SetBadge(bool enabled);

        /// <summary>
        /// カードのクリック
        /// </summary>
        IObservable<Unit> OnClick { get; }
    }
}
