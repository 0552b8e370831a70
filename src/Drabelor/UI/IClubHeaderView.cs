namespace Drabelor.UI
{
    /// <summary>
    /// クラブの個人のview
    /// </summary>
    public interface IClubHeaderView
    {
        /// <summary>
        /// クラブ名
        /// </summary>
        string ClubName { get; set; }

        /// <summary>
        /// ランク
        /// </summary>
        int Level { get; set; }

        /// <summary>
        /// オーナー名
        /// </summary>
        string OwnerName { get; set; }

        /// <summary>
        /// クラブポイント
        /// </summary>
        long ClubPoint { get; set; }

        /// <summary>
        /// クラブメンバー数
        /// </summary>
        int NumOfMembers { get; set; }

        /// <summary>
        /// クラブメンバーの最大値
        /// </summary>
        int MaxMembers { set; }

        /// <summary>
        /// 資産
        /// </summary>
        long TotalAsset { get; set; }

        /// <summary>
        /// レベルゲージのゲージ値
        /// </summary>
        FloatRange LevelGauge { set; }
    }
}
