using System;
using System.Collections.Generic;
using UniRx;

namespace Drabelor.UI
{
    /// <summary>
    /// イベントトップビューインターフェイス
    /// </summary>
    public interface IEventTopView : IEventView
    {
        /// <summary>
        /// タブの変更したときの通知
        /// </summary>
        IObservable<int> OnTabChanged { get; }

        /// <summary>
        /// イベントカードクリック
        /// </summary>
        IObservable<EventParam> OnCardClick { get; }

        /// <summary>
        /// 戻る
        /// </summary>
        IObservable<UniRx.Unit> OnBackClick { get; }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="events">イベント一覧</param>
        void Initialize(List<EventParam> events);

        /// <summary>
        /// イベント情報を更新
        /// </summary>
        /// <param name="events">イベント一覧</param>
        void SetEvents(List<EventParam> events);
    }
}
