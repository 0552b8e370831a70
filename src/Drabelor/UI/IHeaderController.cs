using System.Collections.Generic;

namespace Drabelor.UI
{
    /// <summary>
    /// ヘッダーのインターフェイスです
    /// </summary>
    public interface IHeaderController
    {
        /// <summary>
        /// Hierarchy に 生成されているか
        /// </summary>
        bool IsLoaded { get; }

        /// <summary>
        /// ヘッダーをロードする
        /// </summary>
        void LoadHeader();

        /// <summary>
        /// ヘッダーの表示情報
        /// </summary>
        /// <param name="value">Whether To Display</param>
        void SetActive(bool value);

        /// <summary>
        /// ヘッダーの Canvas のレイヤーを設定
        /// </summary>
        /// <param name="value">Layer</param>
        void SetSortingOrder(int value);

        /// <summary>
        /// ヘッダーの表示情報を更新する
        /// </summary>
        void UpdateDisplay();

        /// <summary>
        /// お知らせを非表示にする
        /// </summary>
        void HideInformation();

        /// <summary>
        /// お知らせを表示する
        /// </summary>
        void DisplayInformation();

        /// <summary>
        /// リストに表示するメッセージを追加する
        /// </summary>
        /// <param name="messages">メッセージのリスト</param>
        void AddInformationMessageList(List<string> messages);

        /// <summary>
        /// 表示するメッセージを追加する。
        /// </summary>
        /// <param name="message">ディスプレイに表示するメッセージ</param>
        void AddInformationMessage(string message);

        /// <summary>
        /// ビューの有効状態を設定する
        /// </summary>
        /// <param name="value">有効状態にする場合は true 無効にする場合は false。</param>
        void EnableInteraction(bool value);
    }
}
