using System;
using System.Collections.Generic;
using UniRx;

namespace Drabelor.UI
{
    /// <summary>
    /// イベントルールビューインターフェイス
    /// </summary>
    public interface IEventRuleView : IEventView
    {
        /// <summary>
        /// 戻る
        /// </summary>
        IObservable<UniRx.Unit> OnBackClick { get; }

        /// <summary>
        /// アイテム数
        /// </summary>
        int NumRuleItem { set; }

        /// <summary>
        /// タブの変更したときの通知
        /// </summary>
        IObservable<int> OnTabChanged { get; }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="showSpecialEffectTab">特効テーブルを表示するか</param>
        void Initialize(bool showSpecialEffectTab);


        /// <summary>
        /// 注釈リストビューの作成
        /// </summary>
        /// <param name="rules">注釈リスト</param>
        void CreateRuleItemList(List<EventRuleParam> rules);

        /// <summary>
        /// イベント特効馬のリスト生成
        /// </summary>
        /// <param name="description">イベント説明情報</param>
        /// <param name="stallions">イベント特効馬リスト</param>
        void CreateEventHorse(List<EventHorseParam> stallions, EventRuleParam description);
    }
}
