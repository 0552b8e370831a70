using System;
using UniRx;


namespace Drabelor.UI
{
    /// <summary>
    /// Retirement popup. OnCancel and OnSubmit both report a PopupRetirement.State, so subscribers
    /// tell the outcomes apart by that value. PopupChar has a one-button overload that takes only
    /// submitLabel.
    /// </summary>
    public interface IRetirementView
    {
        /// <summary>
        /// キャンセル処理
        /// </summary>
        IObservable<PopupRetirement.State> OnCancel { get; }

        /// <summary>
        /// 解雇する処理
        /// </summary>
        IObservable<PopupRetirement.State> OnSubmit { get; }

        /// <summary>
        /// 引退処理のダイヤログ表示
        /// </summary>
        /// <param name="msg">メッセージ</param>
        /// <param name="cancelLabel">ラベル</param>
        /// <param name="submitLabel">ラベル</param>
        IObservable<Unit> PopupChar(string msg, string cancelLabel, string submitLabel);

        /// <summary>
        /// 引退処理のダイヤログ表示一種類しかボタンない
        /// </summary>
        /// <param name="msg">メッセージ</param>
        /// <param name="submitLabel">ボタンのラベル</param>
        IObservable<Unit> PopupChar(string msg, string submitLabel);
        
        /// <summary>
        /// 初期化
        /// </summary>
        void Initialize();
    }
}
