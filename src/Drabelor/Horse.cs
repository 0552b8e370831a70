using System;
using System.Collections.Generic;

namespace Drabelor
{
    /// <summary>
    /// A horse the user holds: its parameters and the races it has run.
    /// </summary>
    public class Horse
    {
        public Turf.RaceHorseParam HorseParam { get; set; }

        public List<HorseRace> HorseRaces { get; set; } = new List<HorseRace>();

        /// <summary>
        /// The longest distance the distance gauge shows for this horse.
        /// </summary>
        public int DistanceMaxTop { get; set; }
    }

    /// <summary>
    /// One race a horse has run and where it finished.
    /// </summary>
    public class HorseRace
    {
        public Turf.RaceParam Race { get; set; }

        public int Order { get; set; }
    }

    /// <summary>
    /// A horse entered for online races, with the entries it has left.
    /// </summary>
    public class OnlineHorse
    {
        public int OnlineHorseId { get; set; }

        public Turf.RaceHorseParam HorseParam { get; set; }

        public int RemainderRaceCount { get; set; }
    }

    /// <summary>
    /// An online race and its timetable: entry closes, the paddock opens, the race starts and ends.
    /// </summary>
    public class OnlineRaceParam
    {
        public Turf.RaceParam RaceParam { get; set; }

        public DateTime EntryCloseTime { get; set; }

        public DateTime EntryPaddockTime { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }
    }

    /// <summary>
    /// One runner of an online race as the member list shows it.
    /// </summary>
    [Serializable]
    public class OnlineRaceMemberData
    {
        public int order;
        public int horseNumber;
        public bool isUser;
        public int clubId;
        public bool waitsForInvitation;
    }
}
