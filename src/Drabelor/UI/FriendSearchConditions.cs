namespace Drabelor.UI
{
    /// <summary>
    /// フレンド検索の条件
    /// </summary>
    public enum FriendSearchConditions
    {
        /// <summary>
        /// 同じランク
        /// </summary>
        Same = 0,
        /// <summary>
        /// 上のランク
        /// </summary>
        HighRank = 1,
        /// <summary>
        /// 下のランク
        /// </summary>
        LowRank = 2,
    }
}
