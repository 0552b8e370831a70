using Turf;

namespace Drabelor.UI
{
    /// <summary>
    /// オンラインレースのビューのインターフェイスです
    /// </summary>
    public interface IPickUpRaceItemView : IOnlineRaceItemView, IRaceSelectView
    {
        /// <summary>
        /// horseNum is the winner's number among numOfStarters runners, for example 3 of 16.
        /// </summary>
        void SetWonHorseNum(int horseNum, int numOfStarters);
        /// <summary>
        /// 勝馬
        /// </summary>
        string WonHorse { set; }

        /// <summary>
        /// 勝オーナー
        /// </summary>
        string WonOwner { set; }

        /// <summary>
        /// オーナーランク
        /// </summary>
        int? WonOwnerLv { set; }

        /// <summary>
        /// 勝騎手
        /// </summary>
        string WonJockey { set; }
    }
}
