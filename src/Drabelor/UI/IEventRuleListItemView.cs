using System;
using UniRx;

namespace Drabelor.UI
{
    /// <summary>
    /// イベントルールリストビューアイテムインターフェイス
    /// </summary>
    public interface IEventRuleListItemView
    {
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="specialEffectDescription">特効効果リスト</param>
        /// <param name="topButton">トップに戻る表示</param>
        void Initialize(EventRuleParam specialEffectDescription, bool topButton);

        /// <summary>
        /// トップに戻るクリック
        /// </summary>
        IObservable<Unit> OnScrollUpClick { get; }
    }
}
