using System.Collections.Generic;

namespace Drabelor.UI
{
    /// <summary>
    /// ヘッダーの表示に関するロジックを提供するインターフェイスです。
    /// </summary>
    public interface IHeaderPresenter
    {
        /// <summary>
        /// ヘッダーを表示するときにヘッダーのSpriteが表示登録されているレイヤーを指定します。
        /// </summary>
        int SortingOrder { set; }

        /// <summary>
        /// ヘッダーボタンの操作を可能にします。
        /// </summary>
        bool ButtonInteraction { set; }

        /// <summary>
        /// ユーザデータで管理されている「現在持っているお金」などのデータをヘッダー上のコンポーネントに反映させます。
        /// </summary>
        void UpdateDisplay();

        /// <summary>
        /// お知らせ表示エリアを隠します。
        /// </summary>
        void HideInformation();

        /// <summary>
        /// お知らせ表示エリアを表示します。
        /// </summary>
        void DisplayInformation();

        /// <summary>
        /// お知らせ表示エリアに表示する文字列のリストを追加で設定します。
        /// </summary>
        /// <param name="messages">受付開始、休止中などの文字列のリスト</param>
        void AddInformationMessageList(List<string> messages);

        /// <summary>
        /// お知らせ表示エリアに表示する文字列を追加で設定します。
        /// </summary>
        /// <param name="message">受付開始、休止中などのメッセージ</param>
        void AddInformationMessage(string message);
    }
}
