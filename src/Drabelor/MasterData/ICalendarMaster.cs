using System;
using UniRx;

namespace Drabelor.MasterData
{
    /// <summary>
    /// カレンダーマスターデータを提供するインターフェイスです
    /// </summary>
    public interface ICalendarMaster
    {
        /// <summary>
        /// マスターデータを読み込みます
        /// </summary>
        IObservable<Unit> Load();

        /// <summary>
        /// 月ごとのデータを取得します
        /// </summary>
        /// <param name="month"></param>
        /// <returns></returns>
        CalendarParam GetMonthlyRace(int month);
    }
}
