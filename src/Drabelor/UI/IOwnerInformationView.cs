using UniRx;
using Drabelor.UserData;

namespace Drabelor.UI
{
    /// <summary>
    /// オーナー情報viewのインターフェイスです
    /// </summary>
    public interface IOwnerInformationView
    {        
        /// <summary>
        /// オーナー名
        /// </summary>
        string OwnerName { set; }
        
        /// <summary>
        /// オーナーId
        /// </summary>
        string OwnerId { set; }

        /// <summary>
        ///  オーナーの名前ベース 
        /// </summary>
        string BaseName { get; set; }

        /// <summary>
        /// 所持している全オーナーペースの合計Money
        /// </summary>
        string TotalMoney { set; }

        /// <summary>
        ///  所持している店舗のオーナーのベースの合計Money
        /// </summary>
        string Money { set; }

        /// <summary>
        ///  オーナーのアイコン設定
        /// </summary>
        Friend Icon { set; }

        /// <summary>
        ///  終了オーナー名
        /// </summary>
        string EndNameStr { set; }
    }
}
