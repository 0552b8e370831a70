using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Drabelor.UI
{
    /// <summary>
    /// Rest choice popup built from the dialog interfaces. Each choice arrives through
    /// RestSelectButton. SetTiredness takes the current value and the value after resting, for
    /// example 80 and 30.
    /// </summary>
    public interface IRestSelectView : ICancelableDialog,       // キャンセルボタンが押されるのでダイアログは閉じる
                                       IPopupObserver,          // ポップアップの結果を通知してくる
                                       ITextDialog,             // Comment を表示する
                                       IObservablePopup         // ObservavleObject にして通知を行う
    {
        /// <summary>
        /// SPA温泉を実行する時に消費される個数
        /// </summary>
        int SpaCostItem { set; }
        
        /// <summary>
        /// 休息アクションボタン
        /// </summary>
        IObservable< RestSelectItem > RestSelectButton { get; }

        /// <summary>
        /// キャンセルボタンの有効化
        /// </summary>
        bool IsCancelButtonEnabeled { get; set; }

        /// <summary>
        /// 疲労度を設定する
        /// </summary>
        /// <param name="tiredness">疲労度</param>
        /// <param name="restTiredness">休息後の疲労度</param>
        void SetTiredness( int tiredness, int restTiredness );

        /// <summary>
        /// コメント
        /// </summary>
        string Comment { set; }
    }
}
