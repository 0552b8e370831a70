using System;
using UniRx;

namespace Drabelor.UI
{
    /// <summary>
    /// レースのビューのインターフェイスです
    /// </summary>
    public interface IOnlineRaceIncrementPopupView
    {
        /// <summary>
        /// オープン時の処理
        /// </summary>
        /// <param name="type">拡張のタイプ</param>
        void Open(UI.ExpansionType type);

        /// <summary>
        /// Confirm状態にすることで表示が更新する処理です
        /// </summary>
        /// <param name="type">拡張のタイプ</param>
        /// <param name="from">元もと何番目か</param>
        /// <param name="add">何分増えるか</param>
        void Confirm(UI.ExpansionType type, int from, int add);
        
        /// <summary>
        /// ポップアップを終了する
        /// </summary>
        IObservable<Unit> Close();
    }
}
