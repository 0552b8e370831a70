/*
 * Holds the user's race and its outcome as settable values that callers fill and read: the horse,
 * the prize, the items, the experience and the titles gained. This class computes none of them,
 * and no value depends on another.
 */
using System;
using System.Collections.Generic;
using VELBEVEX.Network;

namespace Drabelor
{
    /// <summary>
    /// The user's race: the horse the user runs in it and what the race gave. Members that no
    /// screen here uses are plain values, or throw NotSupportedException.
    /// </summary>
    public class Race : IRace
    {
        public UniRx.IObservable<IEnumerable<Turf.SingleRaceParam>> RaceSchedule(Turf.Progress nowProg, Horse entryHorse)
        {
            throw new System.NotSupportedException();
        }

        public UniRx.IObservable<CommandBase> Detail(int raceId, int horseId, int jockeyId)
        {
            throw new System.NotSupportedException();
        }

        public UniRx.IObservable<CommandBase> Detail(Turf.SingleRaceParam race, int horseId, int jockeyId)
        {
            throw new System.NotSupportedException();
        }

        public UniRx.IObservable<CommandBase> Regist(int horseId, int raceId, Turf.RunningStyle runningStyle)
        {
            throw new System.NotSupportedException();
        }

        public void ResetProgress()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// RaceList and the values after it keep whatever a caller last assigned.
        /// </summary>
        public IEnumerable<Turf.SingleRaceParam> RaceList { get; set; }
        public Horse UserHorse { get; set; }
        public int GotPrize { get; set; }
        public HorseRecord.AptMask[] UnmaskedParams { get; set; }
        /// <summary>
        /// Nullable, so it stays null until a caller stores a class.
        /// </summary>
        public Turf.HorseType? OldHorseClass { get; set; }
        public ItemParam[] GotItemList { get; set; }
        /// <summary>
        /// A SortedDictionary, so enumerating it goes in ascending key order whatever the order of
        /// insertion.
        /// </summary>
        public SortedDictionary<int, int> LevelToExp { get; set; }
        public int OldExp { get; set; }
        public List<HorseTitleData> ClearTitleList { get; set; }
        public string JockeyComment { get; set; }
        /// <summary>
        /// The sequence is stored as given, so a lazy query is evaluated again on each enumeration.
        /// </summary>
        public IEnumerable<Turf.JockeyParam> FreeJockeyList { get; set; }
    }
}
