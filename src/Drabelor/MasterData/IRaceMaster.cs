using System;
using UniRx;
using Turf;
using Drabelor.UserData;


namespace Drabelor.MasterData
{
    /// <summary>
    /// レースマスターデータを提供するインターフェイスです
    /// </summary>
    public interface IRaceMaster
    {
        /// <summary>
        /// ロードします
        /// </summary>
        /// <returns></returns>
        IObservable<Unit> Load();

        /// <summary>
        /// 指定したIDのレースのマスターパラメータを取得する
        /// </summary>
        /// <param name="raceId"></param>
        /// <returns></returns>
        RaceParam GetRace(int raceId);
    }
}
