using VELBEVEX.Network;
using RSG;
using System;
using System.Collections.Generic;
using Turf;
using UniRx;
using static VELBEVEX.Network.Common;

namespace Drabelor
{
    /// <summary>
    /// Holds two parallel sets, online race and owners race. Each has its own race param, horse id,
    /// entry, paddock, watch and end calls.
    /// </summary>
    public interface IOnlineRace
    {
        /// <summary>
        /// オンライン/オーナズ共通レース情報
        /// </summary>
        RaceMode CurrentRaceType { get; set; }
        /// <summary>
        /// Read-only, while OnlineRaceParam and OwnersRaceParam below have setters. All three share
        /// the type OnlineRaceParam.
        /// </summary>
        OnlineRaceParam CurrentRace { get; }

        //オンレースメンバーリスト
        List<OnlineRaceMemberData> OnlineRaceMemberList { get; set; }

        /// <summary> オンラインレース終了 </summary>
        IObservable<CommandBase> OnlineRaceEnd();

        /// <summary> レース一覧取得 </summary>
        IObservable<PickupRaceParam[]> PickupRaces();

        /// <summary> 観戦前処理 </summary>
        IObservable<Unit> WatchPickupRace(PickupRaceParam race);

        /// <summary> オンライン競争に登録した馬を削除 </summary>
        IObservable<Unit> DeleteHorse(int onlineHorseId);

        /// <summary> オンライン競争に登録するた馬を取得 </summary>
        IObservable<bool> RegisterOnlineHorse(Horse horse);

        /// <summary> オンライン競争の回数上限 </summary>
        int RaceCountMax { get; }

        /// <summary> オンライン競争の頭数上限 </summary>
        int HorseMax { get; }

        /// <summary> オンライン競争のレース回数増加時コスト </summary>
        int CostOfIncrementRaceCount { get; }
        /// <summary> オンライン競争のレース回数増加アイテム </summary>
        int ItemIdForIncrementRaceCount { get; }

        /// <summary> オンライン競争のレース回数を増加する </summary>
        IObservable<VELBEVEX.Network.OnlineraceExpand> Expand(int expantionNum);

        /// <summary> オンライン競争の残挑戦回数を回復 </summary>
        IObservable<OnlineraceRecoverRights> RecoverRights(int count, int onlineHorseId);

        /// <summary>
        /// オンライン競争用データ
        /// </summary>
        int OnlineRaceId { get; }
        /// <summary>
        /// Read-only here, unlike CurrentOwnersHorseId, which callers may set.
        /// </summary>
        int CurrentOnlineHorseId { get; }
        string ChatRoomId { get; }
        /// <summary>
        /// The property name equals its type name. C# resolves that name to the property or the
        /// type depending on the member accessed after it.
        /// </summary>
        OnlineRaceParam OnlineRaceParam { get; set; }

        /// <summary>
        /// The array comes from a getter only, but callers can still change its elements in place.
        /// </summary>
        RaceHorseParam[] OnlineHorseList { get; }

        /// <summary> キャッシュ済みのスケジュールを取得します </summary>
        IObservable<OnlineRaceParam[]> CachedOnlineRaceList { get; }

        /// <summary> スケジュール取得 </summary>
        IObservable<OnlineRaceParam[]> OnlineRaceSchedule();

        /// <summary> 出走登録 </summary>
        IObservable<CommandBase> OnlineRaceEntry(int onlineHorseId, OnlineRaceParam onlineRace, bool isAudience);

        /// <summary> 観戦登録 </summary>
        IObservable<CommandBase> OnlineRaceWatch();

        /// <summary> パドックルームへ入場 </summary>
        IObservable<Unit> OnlineRaceEnterPaddock();

        /// <summary> オンラインの現在ランク情報 </summary>
        OnlineRank NowRank { get; }

        /// <summary> オンラインの過去ランク情報 </summary>
        OnlineRank OldRank { get; }

        /// <summary>
        /// OwnersRaceデータ
        /// </summary>
        OwnersraceCreate.ResponseBody.BasicData OwnersraceCreateRespones { get; set; }

        /// <summary> 募集作成 </summary>
        IObservable<CommandBase> OwnersraceCreate(RaceParam param, int horseId);

        /// <summary> スケジュール取得 </summary>
        IObservable<OnlineRaceParam[]> OwnersRaceSchedule(Grade grade, FilterValues fil);

        /// <summary> 募集参加 </summary>
        IObservable<CommandBase> OwnersRaceEntry(RaceMode raceMode, int onlineHorseId, OnlineRaceParam onlineRace);

        /// <summary> 参加メンバー取得 </summary>
        IObservable<OwnersraceMember> OwnersRaceMember();

        /// <summary> パドックルームへ入場 </summary>
        IObservable<Unit> OwnersRaceEnterPaddock();

        /// <summary> 観戦登録 </summary>
        IObservable<CommandBase> OwnersRaceWatch();

        /// <summary> レース終了 </summary>
        IObservable<CommandBase> OwnersRaceEnd();

        /// <summary> 返還処理 </summary>
        IObservable<CommandBase> OwnersRaceRefund();

        /// <summary> フィルター設定データ </summary>
        FilterValues OwnersRaceConditions { get; set; }

        /// <summary> マッチング用データ </summary>
        int OwnersRaceId { get; }

        int CurrentOwnersHorseId { get; set; }

        OnlineRaceParam OwnersRaceParam { get; set; }

        /// <summary>
        /// The type is nested in a UI presenter, so this model contract depends on the UI
        /// namespace.
        /// </summary>
        Drabelor.UI.OwnersRaceMemberPresenter.MatchingStatus matchingStatus { get; set; }

        /// <summary>
        /// Getter only, so the interval length comes from the implementation, not from callers.
        /// </summary>
        TimeSpan OwnersRaceInterval { get; }

        /// <summary> オーナーズページのランキング情報を取得する </summary>
        IObservable<OwnersRaceGradeInfo[]> OwnersRaceTop();

        /// <summary> 趣味レースページで選択中のグレード </summary>
        OwnersRaceGradeInfo SelectedOwnersRaceGrade { get; set; }

        /// <summary> 趣味レースページのグレード情報一覧 </summary>
        OwnersRaceGradeInfo[] OwnersRaceGradeInfos { get; }
    }

}
