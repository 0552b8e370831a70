using System;
using UniRx;
using Turf;
using Drabelor.UserData;


namespace Drabelor.MasterData
{
    /// <summary>
    /// オンラインレースマスターデータを提供するインターフェイスです
    /// </summary>
    public interface IOnlineRaceMaster
    {
        /// <summary>
        /// ロードします
        /// </summary>
        /// <returns></returns>
        IObservable<Unit> Load();

        /// <summary>
        /// 指定したIDのオンラインレースのマスターパラメータを取得する
        /// </summary>
        /// <param name="raceId"></param>
        /// <returns></returns>
        RaceParam GetRace(int raceId);
    }
}
