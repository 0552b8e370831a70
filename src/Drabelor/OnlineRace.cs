/*
 * Holds the state of the user's online race as settable properties, plus the two server calls that
 * screens use. OnlineRaceEntry sends an entry request and, once it succeeds, stores the race and
 * the horse. OnlineRaceEnterPaddock later reads that stored race to build its own request. Entry
 * must therefore succeed, or OnlineRaceParam must be set directly, before the paddock call.
 */
using System;
using System.Collections.Generic;
using Turf;
using UniRx;
using VELBEVEX.Network;

namespace Drabelor
{
    /// <summary>
    /// Online races: the race the user has entered and the server calls around it. Members that
    /// no screen here uses are plain values, or throw NotSupportedException.
    /// </summary>
    public class OnlineRace : IOnlineRace
    {
        // IOnlineRace
        public RaceMode CurrentRaceType { get; set; }
        /// <summary>
        /// Separate from OnlineRaceParam: OnlineRaceEntry writes only OnlineRaceParam, so this
        /// keeps whatever a caller last set.
        /// </summary>
        public OnlineRaceParam CurrentRace { get; set; }
        public List<OnlineRaceMemberData> OnlineRaceMemberList { get; set; }
        public IObservable<CommandBase> OnlineRaceEnd()
        {
            throw new System.NotSupportedException();
        }

        public IObservable<PickupRaceParam[]> PickupRaces()
        {
            throw new System.NotSupportedException();
        }

        public IObservable<Unit> WatchPickupRace(PickupRaceParam race)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<Unit> DeleteHorse(int onlineHorseId)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<bool> RegisterOnlineHorse(Horse horse)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// RaceCountMax, HorseMax and the two values below are plain values; nothing in this class
        /// reads them.
        /// </summary>
        public int RaceCountMax { get; set; }
        public int HorseMax { get; set; }
        public int CostOfIncrementRaceCount { get; set; }
        public int ItemIdForIncrementRaceCount { get; set; }
        public IObservable<VELBEVEX.Network.OnlineraceExpand> Expand(int expantionNum)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<OnlineraceRecoverRights> RecoverRights(int count, int onlineHorseId)
        {
            throw new System.NotSupportedException();
        }

        public int OnlineRaceId { get; set; }
        /// <summary>
        /// Written by OnlineRaceEntry once the entry request succeeds.
        /// </summary>
        public int CurrentOnlineHorseId { get; set; }
        public string ChatRoomId { get; set; }
        /// <summary>
        /// Written by OnlineRaceEntry and read by OnlineRaceEnterPaddock.
        /// </summary>
        public OnlineRaceParam OnlineRaceParam { get; set; }
        public RaceHorseParam[] OnlineHorseList { get; set; }
        public IObservable<OnlineRaceParam[]> CachedOnlineRaceList { get; set; }
        public IObservable<OnlineRaceParam[]> OnlineRaceSchedule()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// The request is built at once from the horse id, onlineRace.RaceParam.RaceId and the
        /// audience flag. A null onlineRace therefore throws at the call, before anything is sent.
        /// The Do step runs only when the request's observable emits a value. If it fails instead,
        /// OnlineRaceParam and CurrentOnlineHorseId keep their earlier values.
        /// </summary>
        public IObservable<CommandBase> OnlineRaceEntry(int onlineHorseId, OnlineRaceParam onlineRace, bool isAudience)
        {
            // Once entered, the race and the horse are kept, so the entry screen resumes with them.
            return new OnlineraceEntry(onlineHorseId, onlineRace.RaceParam.RaceId, isAudience)
                .OnRequestAsObservable()
                .Do(_ =>
                {
                    // These two assignments are what OnlineRaceEnterPaddock depends on, since it
                    // reads the race id from OnlineRaceParam.
                    this.OnlineRaceParam = onlineRace;
                    this.CurrentOnlineHorseId = onlineHorseId;
                });
        }

        public IObservable<CommandBase> OnlineRaceWatch()
        {
            throw new System.NotSupportedException();
        }

        public IObservable<Unit> OnlineRaceEnterPaddock()
        {
            // The race id is read when this method is called, not on subscription. With
            // OnlineRaceParam still null, the call throws NullReferenceException. AsUnitObservable
            // drops the response, so callers learn only that the request finished.
            return new OnlineraceEnterPaddock(this.OnlineRaceParam.RaceParam.RaceId)
                .OnRequestAsObservable()
                .AsUnitObservable();
        }

        /// <summary>
        /// NowRank and OldRank are plain values; this class never compares or updates them.
        /// </summary>
        public OnlineRank NowRank { get; set; }
        public OnlineRank OldRank { get; set; }
        public OwnersraceCreate.ResponseBody.BasicData OwnersraceCreateRespones { get; set; }
        public IObservable<CommandBase> OwnersraceCreate(RaceParam param, int horseId)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<OnlineRaceParam[]> OwnersRaceSchedule(Grade grade, FilterValues fil)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> OwnersRaceEntry(RaceMode raceMode, int onlineHorseId, OnlineRaceParam onlineRace)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<OwnersraceMember> OwnersRaceMember()
        {
            throw new System.NotSupportedException();
        }

        public IObservable<Unit> OwnersRaceEnterPaddock()
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> OwnersRaceWatch()
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> OwnersRaceEnd()
        {
            throw new System.NotSupportedException();
        }

        public IObservable<CommandBase> OwnersRaceRefund()
        {
            throw new System.NotSupportedException();
        }

        public FilterValues OwnersRaceConditions { get; set; }
        public int OwnersRaceId { get; set; }
        public int CurrentOwnersHorseId { get; set; }
        public OnlineRaceParam OwnersRaceParam { get; set; }
        public Drabelor.UI.OwnersRaceMemberPresenter.MatchingStatus matchingStatus { get; set; }
        /// <summary>
        /// A TimeSpan property, so it starts as zero until a caller sets it.
        /// </summary>
        public TimeSpan OwnersRaceInterval { get; set; }
        public IObservable<OwnersRaceGradeInfo[]> OwnersRaceTop()
        {
            throw new System.NotSupportedException();
        }

        public OwnersRaceGradeInfo SelectedOwnersRaceGrade { get; set; }
        public OwnersRaceGradeInfo[] OwnersRaceGradeInfos { get; set; }
    }
}
