using System.Collections.Generic;
using Drabelor.UserData;
using Turf;

namespace Drabelor.UI
{
    /// <summary>
    /// メンバーのビューのインターフェイスです
    /// </summary>
    public interface IOnlineRaceMemberView
    {
        /// <summary>
        /// リストの初期化
        /// </summary>
        /// <param name="raceParam">オンラインレースのパラメータ</param>
        void Initialize(OnlineRaceParam raceParam);

        /// <summary>
        /// リストの作成
        /// </summary>
        /// <param name="memberList">メンバーリスト</param>
        /// <param name="raceHorseList">レースの馬リスト</param>
        /// <param name="memberData">メンバーデータ</param>
        void CreateList(List<Friend> memberList, List<RaceHorseParam> raceHorseList, List<OnlineRaceMemberData> memberData);
    }
}
