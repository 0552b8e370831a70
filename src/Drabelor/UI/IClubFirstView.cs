using Drabelor.UserData;

namespace Drabelor.UI
{
    /// <summary>
    /// クラブの最初のビューのインターフェイスです
    /// </summary>
    public interface IClubFirstView
    {
        /// <summary>
        /// ビューの初期化
        /// </summary>
        /// <param name="user">ユーザー情報</param>
        void Initialize(User user);

        /// <summary>
        /// クラブのバッジ表示
        /// </summary>
        bool ClubBadge { set; }

        /// <summary>
        /// Viewの初期化が終わったかどうか
        /// </summary>
        bool EndInitialize { get; set; }
    }
}
