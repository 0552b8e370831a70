using System;
using UniRx;

namespace Drabelor.UI
{
    ///<summary>
    /// アチーブメントのセルのビューのインターフェイスです
    ///</summary>
    public interface IEventRewardItemView
    {
        /// <summary>
        /// 達成報酬表示
        /// </summary>
        /// <param name="condition">パラメータ</param>
        /// <param name="title">タイトル</param>
        /// <param name="border">ボーダー文字列</param>
        void Initialize(IEventRewardCondition condition, string title, string border);

        /// <summary>
        /// 進捗状況のさ新
        /// </summary>
        /// <param name="condition">受取状況</param>
        void SetCondition(IEventRewardCondition condition);

        /// <summary>
        /// 報酬のクリック
        /// </summary>
        IObservable<UniRx.Unit> OnClick { get; }
    }
}
