/*
 * Declares the offline race service. It offers schedule, detail and entry calls through UniRx,
 * plus state such as the user's horse, prize, items, titles, experience table and free jockeys.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using VELBEVEX.Network;

namespace Drabelor
{
    public interface IRace
    {
        /// <summary> レーススケジュール取得 </summary>
        UniRx.IObservable<IEnumerable<Turf.SingleRaceParam>> RaceSchedule(Turf.Progress nowProg, Horse entryHorse);

        /// <summary>
        /// Marked Obsolete with no message, so each caller gets a compiler warning; the overload
        /// that takes a SingleRaceParam is the alternative.
        /// </summary>
        [Obsolete]
        UniRx.IObservable<CommandBase> Detail(int raceId, int horseId, int jockeyId);

        /// <summary> レース詳細 </summary>
        UniRx.IObservable<CommandBase> Detail(Turf.SingleRaceParam race, int horseId, int jockeyId);

        /// <summary> 出走登録 </summary>
        UniRx.IObservable<CommandBase> Regist(int horseId, int raceId, Turf.RunningStyle runningStyle);

        void ResetProgress();

        IEnumerable<Turf.SingleRaceParam> RaceList { get; }

        Horse UserHorse { get; set; }

        int GotPrize { get; set; }

        HorseRecord.AptMask[] UnmaskedParams { get; }

        Turf.HorseType? OldHorseClass { get; set; }

        ItemParam[] GotItemList { get; set; }

        /// <summary>
        /// SortedDictionary keeps its keys in ascending order, so enumerating it walks the keys
        /// from lowest to highest.
        /// </summary>
        SortedDictionary<int, int> LevelToExp { get; }

        int OldExp { get; }

        List<HorseTitleData> ClearTitleList { get; set; }

        string JockeyComment { get; }

        IEnumerable<Turf.JockeyParam> FreeJockeyList { get; }
    }
}
