namespace Drabelor.UI
{
    ///<summary>
    ///ポイント報酬のビューのインターフェイスです
    ///</summary>
    public interface IEventRewardPointView
    {
        /// <summary>
        /// 達成報酬表示
        /// </summary>
        /// <param name="title">タイトル</param>
        /// <param name="totalPoint">合計ポイント</param>
        /// <param name="unit">報酬の単位</param>
        /// <param name="coution">注釈</param>
        void Initialize(string title, long totalPoint, string unit, string coution);

        /// <summary>
        /// 達成報酬表示
        /// </summary>
        /// <param name="title">タイトル</param>
        /// <param name="totalPoint">合計ポイント</param>
        /// <param name="unit">報酬の単位</param>
        /// <param name="coution">注釈</param>
        void Initialize(string title, string totalPoint, string unit, string coution);
    }
}
