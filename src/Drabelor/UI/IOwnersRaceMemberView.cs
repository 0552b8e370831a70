using System.Collections.Generic;
using Drabelor.UserData;
using Turf;

namespace Drabelor.UI
{
    /// <summary>
    /// メンバーのビューのインターフェイスです
    /// </summary>
    public interface IOwnersRaceMemberView
    {
        /// <summary>
        /// Holds the concrete OnlineMemberItemView class rather than IOnlineMemberItemView. It also
        /// has a setter, so a caller can replace the whole item list.
        /// </summary>
        List<OnlineMemberItemView> Items { get; set; }
        /// <summary>
        /// リストの初期化
        /// </summary>
        /// <param name="onlineRaceParam">オーナーレースのパラメータ</param>
        void Initialize(OnlineRaceParam onlineRaceParam);

        /// <summary>
        /// リストの作成
        /// </summary>
        /// <param name="memberList">メンバーリスト</param>
        /// <param name="raceHorseList">レースの馬リスト</param>
        /// <param name="memberData">メンバーデータ</param>
        void CreateList(List<Friend> memberList, List<RaceHorseParam> raceHorseList, List<OnlineRaceMemberData> memberData);

        /// <summary>
        /// リストの更新
        /// </summary>
        /// <param name="memberList">メンバーリスト</param>
        /// <param name="raceHorseList">レースの馬リスト</param>
        /// <param name="memberData">メンバーデータ</param>
        void UpdateList(List<Friend> memberList, List<RaceHorseParam> raceHorseList, List<OnlineRaceMemberData> memberData);
    }
}
