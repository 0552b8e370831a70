using UniRx;

namespace Drabelor.UI
{
    /// <summary>
    /// フッターのインターフェイスです
    /// </summary>
    public interface IFooterController
    {
        /// <summary>
        /// Hierarchy に 生成されているか
        /// </summary>
        bool IsLoaded { get; }

        /// <summary>
        /// フッターの表示情報
        /// </summary>
        /// <param name="value">Whether To Display</param>
        void SetActive(bool value);

        /// <summary>
        /// フッターの Canvas のレイヤーを設定
        /// </summary>
        /// <param name="value">Layer</param>
        void SetSortingOrder(int value);

        /// <summary>
        /// フッターの表示設定を切り替える
        /// </summary>
        /// <param name="value">表示設定のタイプ</param>
        void Initialize(FooterButton value);

        /// <summary>
        /// ビューの有効状態を設定する。
        /// </summary>
        /// <param name="value">有効状態にする場合は true 無効にする場合は false。</param>
        void EnableInteraction(bool value);
    }
}
