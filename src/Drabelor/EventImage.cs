/*
 * Declares the event feature's contract: the reward-condition kinds, an IEvent service, and the
 * shape of one reward condition. IEvent holds event state as properties: the event list, the
 * current event with its detail and reward, the shop, the mission, the ranking and the points. It
 * also declares UniRx observables for the server requests. Most of those requests emit a
 * CommandBase; the shop purchase emits only Unit.
 */
#pragma warning disable 1591// 不足しているXMLコメントに関する警告の抑制

using System;
using System.Collections.Generic;
using TMPro;

namespace Drabelor
{
    /// <summary>
    /// Values are implicit from 0, so Condition is 0 and MaxRank is 5.
    /// </summary>
    public enum EventRewardType
    {
        Condition,
        Ranking,
        Survival,
        TouchFever,
        HiddenBonus,
        MaxRank,
    }

    public interface IEvent
    {
        List<EventParam> Events { get; }
        EventParam CurrentEvent { get; }
        EventDetailParam CurrentEventDetail { get; }
        /// <summary>
        /// CurrentEvent, CurrentEventDetail and CurrentEventReward are get-only, unlike
        /// CurrentEventId below, which has a setter.
        /// </summary>
        EventRewardParam CurrentEventReward { get; }

        UniRx.IObservable<VELBEVEX.Network.CommandBase> EventTop();
        UniRx.IObservable<VELBEVEX.Network.CommandBase> EventDetail(int eventId);
        UniRx.IObservable<VELBEVEX.Network.CommandBase> EventReward(int eventId);
        UniRx.IObservable<VELBEVEX.Network.CommandBase> EventRewardGet(int eventId, int[] rewardItemIds);

        //イベントに関係したポイントや敗者復活戦後の支払いの情報
        int CurrentEventId { get; set; }

        //イベントショップ
        ShopParam ShopData { get; set; }
        UniRx.IObservable<VELBEVEX.Network.CommandBase> EventShopInventory();
        /// <summary>
        /// Unlike its neighbours, this purchase emits only Unit. It takes IUser and ShopItemParam
        /// objects rather than ids.
        /// </summary>
        UniRx.IObservable<UniRx.Unit> EventShopPurchase(Drabelor.UserData.IUser user, ShopItemParam itemParam, int num);
        UniRx.IObservable<VELBEVEX.Network.CommandBase> EventShopReset();

        //敗者復活戦
        UniRx.IObservable<VELBEVEX.Network.CommandBase> EventTarget();
        void SetEventTargetDummyData();
        List<EventTargetParam> WinningrunList { get; set; }

        //イベントミッション
        EventMissionParam eventMissionData { get; set; }
        UniRx.IObservable<VELBEVEX.Network.CommandBase> EventMissionInventory(int eventId);

        /// <summary>
        /// The return type is a nullable float, so an implementation can return null to report no
        /// value for a horse.
        /// </summary>
        float? GetSpecialEffect(HorseBase horse);
        bool IsTargetRace(int raceId_);

        /// <summary> ランキング情報 </summary>
        EventRankingParam RankingParam { get; set; }

        /// <summary> イベントランキング </summary>
        UniRx.IObservable<VELBEVEX.Network.CommandBase> EventRanking(int rankingType, int position);

        /// <summary> 現在のイベントポイント </summary>
        int CurrentEventPoint { get; }

        /// <summary> イベントポイントの取得 </summary>
        int GetEventPoint(int eventId);

        /// <summary> イベント名の取得 </summary>
        string GetEventName(int eventId);

        /// <summary> 現在のイベント情報の設定 </summary>
        void SetEvent(int eventId, string name, int point);

        /// <summary> イベントポイントを加算 </summary>
        void AddEventPoint(int eventId, int point);

        /// <summary> イベントポイントを消費 </summary>
        bool ConsumeEventPoint(int eventId, int point);

        /// <summary> 指定した追い込みイベントの情報を取得 </summary>
        WinningRunEventInfo WinningRunEventInfo { get; set; }
    }

    /// <summary>
    /// One reward condition. Type and IsClear are read-only, while IsReceive has a setter, so its
    /// received state can be changed on the object itself.
    /// </summary>
    public interface IEventRewardCondition
    {
        EventRewardType Type { get; }
        bool IsClear { get; }
        bool IsReceive { get; set; }
        List<EventRewardItem> Items { get; }
        string Text { get; }
        string ConditionHash { get; }
    }
}
