using Drabelor.UserData;

namespace Drabelor.UI
{
    /// <summary>
    /// クラブの個人情報viewのインターフェイスです
    /// </summary>
    public interface IClubInformationView
    {
        /// <summary>
        /// クラブ名
        /// </summary>
        string ClubName { set; }

        /// <summary>
        /// オーナー名
        /// </summary>
        string ManagerName { set; }

        /// <summary>
        /// 条件
        /// </summary>
        string Condition { set; }

        /// <summary>
        /// 入会条件
        /// </summary>
        string JoinSetting { set; }

        /// <summary>
        /// 全体の方針
        /// </summary>
        string Policy { set; }

        /// <summary>
        /// 説明
        /// </summary>
        string Description { set; }

        /// <summary>
        /// クラブの納付金
        /// </summary>
        string ClubTotalMoney { set; }

        /// <summary>
        /// クラブの所持資金
        /// </summary>
        string ClubMoney { set; }

        /// <summary>
        /// クラブId
        /// </summary>
        string ClubId { set; }

        /// <summary>
        /// クラブレベル
        /// </summary>
        string ClubLevel { set; }

        /// <summary>
        /// クラブアイコン情報
        /// </summary>
        Friend ClubIcon { set; }
    }
}
