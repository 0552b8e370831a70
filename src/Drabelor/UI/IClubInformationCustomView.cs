namespace Drabelor.UI
{
    /// <summary>
    /// クラブ内容変更のビューインターフェイスです
    /// </summary>
    public interface IClubInformationCustomView
    {
        /// <summary>
        /// クラブ名
        /// </summary>
        string ClubName { get; set; }

        /// <summary>
        /// 条件
        /// </summary>
        int Condition { get; set; }

        /// <summary>
        /// 入会条件
        /// </summary>
        int JoinSetting { get; set; }

        /// <summary>
        /// 全体の方針
        /// </summary>
        int Policy { get; set; }

        /// <summary>
        /// クラブの説明
        /// </summary>
        string Description { get; set; }
    }
}
