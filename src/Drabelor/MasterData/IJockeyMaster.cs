using System;
using UniRx;
using Turf;


namespace Drabelor.MasterData
{
    /// <summary>
    /// 騎手マスターデータを提供するインターフェイスです
    /// </summary>
    public interface IJockeyMaster
    {
        /// <summary>
        /// ロードします
        /// </summary>
        /// <returns></returns>
        IObservable<Unit> Load();

        /// <summary>
        /// 指定したIDの騎手のマスターパラメータを取得する
        /// </summary>
        /// <param name="jockeyId"></param>
        /// <returns></returns>
        JockeyParam GetJockey(int jockeyId);
    }
}
