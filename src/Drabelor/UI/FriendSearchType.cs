namespace Drabelor.UI
{
    /// <summary>
    /// フレンド検索のタイプ
    /// </summary>
    public enum FriendSearchType
    {
        /// <summary>
        /// ランダム
        /// </summary>
        Random = 0,
        /// <summary>
        /// レベル
        /// </summary>
        Level = 1,
        /// <summary>
        /// 検索結果
        /// </summary>
        Result = 2,
        /// <summary>
        /// ID
        /// </summary>
        Id = 3,
    }
}
