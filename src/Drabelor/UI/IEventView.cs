using System;
using UniRx;

namespace Drabelor.UI
{
    /// <summary>
    /// イベントのベースView
    /// </summary>
    public interface IEventView
    {
        /// <summary>
        /// アセットバンドルロード完了時の処理
        /// </summary>
        IObservable<Unit> OnAssetBundleLoaded { get; }

        /// <summary>
        /// レイヤーの設定
        /// </summary>
        /// <param name="order">レイヤー</param>
        /// <param name="isParent">親に設定するか</param>
        void SetSortingOrder(int order, bool isParent);
    }
}
