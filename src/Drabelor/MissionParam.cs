/*
 * Wraps the mission network commands and converts their responses into MissionParam objects.
 * MissionInventory sends a request and, on success, replaces MissionDatas with one MissionParam
 * per returned mission. MissionOrder and MissionGetReward only send their commands and log the
 * outcome. MissionParam can also be built from an event mission response or from a bare id, which
 * derives every field from that number. RaceParamExtensions converts network race data into
 * Turf.RaceParam.
 */
using System;
using UniRx;
using UnityEngine;
using VELBEVEX.Network;
using System.Collections.Generic;

namespace Drabelor
{
    public class Mission : SingletonMonoBehaviour<Mission>, IMission
    {
        /// <summary>
        /// Null until the first successful MissionInventory call, then replaced on every successful
        /// call.
        /// </summary>
        public List<MissionParam> MissionDatas{ set; get; }

        /// <summary>
        /// Each returned observable wraps one command object. Share lets concurrent subscribers use
        /// a single request rather than starting one each.
        /// </summary>
        public UniRx.IObservable<VELBEVEX.Network.CommandBase> MissionInventory(InventoryMissionType type)
        {
            var cmd = new MissionInventory((int)type);
            return cmd.OnRequestAsObservable()
            .Do(_ =>
            {
                // The list is replaced rather than cleared, so any reference a caller obtained
                // earlier still holds the previous results.
                MissionDatas = new List<MissionParam>();
                Array.ForEach(cmd.ResponseData.MissionList, res =>
                {     
                    MissionDatas.Add(new MissionParam(res));               
                });
                Debug.Log("API MissionInventoryExecute susceeded.");
            }, err =>
            {
                Debug.LogError("API MissionInventoryExecute failed. " + err.Message);
            })
            .Share();
        }

        /// <summary>
        /// Only logs the result; no local state changes, so any refresh of MissionDatas needs a new
        /// MissionInventory call.
        /// </summary>
        public UniRx.IObservable<VELBEVEX.Network.CommandBase> MissionOrder(int missionId)
        {
            var cmd = new MissionOrder(missionId);
            return cmd.OnRequestAsObservable()
            .Do(_ =>
            {
                Debug.Log("API MissionOrderExecute susceeded.");
            }, err =>
            {
                Debug.LogError("API MissionOrderExecute failed. " + err.Message);
            })
            .Share();
        }

        /// <summary>
        /// Takes several mission ids in one request and, like MissionOrder, leaves local state
        /// untouched.
        /// </summary>
        public UniRx.IObservable<VELBEVEX.Network.CommandBase> MissionGetReward(int[] missionIds)
        {
            var cmd = new MissionGetReward(missionIds);
            return cmd.OnRequestAsObservable()
            .Do(_ =>
            {
                Debug.Log("API MissionGetRewardExecute susceeded.");
            }, err =>
            {
                Debug.LogError("API MissionGetRewardExecute failed. " + err.Message);
            })
            .Share();
        }
    }

    /// <summary>
    /// Plain data holder for one mission. The SerializeField attributes mark the backing fields,
    /// while the properties at the end expose them for reading and writing.
    /// </summary>
    public class MissionParam
    {
        [SerializeField] private int id;
        [SerializeField] private string name;
        [SerializeField] private int type;
        [SerializeField] private int openCondition;
        [SerializeField] private int horseId;
        [SerializeField] private MissionStatus status;
        [SerializeField] private int progress;
        [SerializeField] private int maxProgress;
        [SerializeField] private string condition;
        [SerializeField] private string message;
        [SerializeField] private int itemType;
        [SerializeField] private int itemId;
        [SerializeField] private int itemNum;
        // IDから数値や文字列を組み立てるテスト用コンストラクタ
        public MissionParam(int id, int type = 0)
        {
            // Worked example with id 13 and type 0: Name becomes "ミッション13" and Type becomes 13%9+1
            // = 5. HorseId is (13-1)/4+10000 = 10003, and Status is (13%5)+1 = 4 cast to
            // MissionStatus.
            Id = id;
            Name = "ミッション" + id.ToString();
            if(type == 0){
                Type = (id % 9) + 1;
            }
            else{
                // With a nonzero type argument, only 6 or 7 can result. For id 13, 13/4 = 3 and
                // 3%2 = 1, so Type is 6; for id 8, 8/4 = 2 and 2%2 = 0, so Type is 7.
                Type = id / 4 % 2 > 0 ? 6 : 7;
            }
            // Subtracting id%4 before dividing gives the same result as integer division here, so
            // ids 12 to 15 all map to horse 10003.
            HorseId = (id - (id % 4)) / 4 + 10000;
            Status = (MissionStatus)((id % 5) + 1);
            MaxProgress = (id % 9) + 1;
            // For id 13, MaxProgress is 5, so Progress is Clamp(5-3, 0, 1000) = 2. The clamp stops
            // a negative value, as for id 9, where MaxProgress is 1 and 1-4 = -3 becomes 0.
            Progress = Mathf.Clamp(MaxProgress - (id % 5), 0, 1000);
            Condition = "クリア条件" + id.ToString();
            Message = "メッセージ" + id.ToString();
            // For id 13, ItemType is 13%12+1 = 2, and both ItemId and ItemNum become 14.
            ItemType = (id % 12) + 1;
            ItemId = id + 1;
            ItemNum = id + 1;
        }

        /// <summary>
        /// Copies every field of a regular mission response except OpenCondition. Status is cast
        /// straight from its integer value.
        /// </summary>
        public MissionParam(VELBEVEX.Network.MissionInventory.ResponseBody.BasicData.MissionData res)
        {
            Id = res.Id;
            Name = res.Name;
            Type = res.Type;
            HorseId = res.HorseId;
            Status = (MissionStatus)res.Status;
            MaxProgress = res.MaxProgress;
            Progress = res.Progress;
            Condition = res.Condition;
            Message = res.Message;
            ItemType = res.ItemType;
            ItemId = res.ItemId;
            ItemNum = res.ItemNum;
        }

        /// <summary>
        /// The event mission response fills fewer fields: HorseId, Message and OpenCondition keep
        /// their defaults of 0, null and 0.
        /// </summary>
        public MissionParam(VELBEVEX.Network.EventmissionInventory.ResponseBody.BasicData.MissionData res)
        {
            Id = res.Id;
            Name = res.Name;
            Type = res.Type;
            Status = (MissionStatus)res.Status;
            MaxProgress = res.MaxProgress;
            Progress = res.Progress;
            Condition = res.Condition;
            ItemType = res.ItemType;
            ItemId = res.ItemId;
            ItemNum = res.ItemNum;
        }

        // プロパティを公開
        public int Id { get { return id; } set { id = value; } }
        public string Name { get { return name; } set { name = value; } }
        public int Type { get { return type; } set { type = value; } }
        public int OpenCondition { get { return openCondition; } set { openCondition = value; } }
        public int HorseId { get { return horseId; } set { horseId = value; } }
        public MissionStatus Status { get { return status; } set { status = value; } }
        public int Progress { get { return progress; } set { progress = value; } }
        public int MaxProgress { get { return maxProgress; } set { maxProgress = value; } }
        public string Condition { get { return condition; } set { condition = value; } }
        public string Message { get { return message; } set { message = value; } }
        public int ItemType { get { return itemType; } set { itemType = value; } }
        public int ItemId { get { return itemId; } set { itemId = value; } }
        public int ItemNum { get { return itemNum; } set { itemNum = value; } }
    }

    /// <summary>
    /// Converts race data from the network layer into Turf.RaceParam for use by the race code.
    /// </summary>
    public static class RaceParamExtensions
    {
        /// <summary>
        /// Builds a new RaceParam from the base race data. Title maps to Name and FirstPrize maps
        /// to PrizeMoney. Numeric ids are cast straight to Turf enums, so the server values must
        /// match those enums' underlying numbers.
        /// </summary>
        public static Turf.RaceParam ToRaceParam(this VELBEVEX.Network.Common.RaceParamBaseData race)
        {
            return new Turf.RaceParam
            {
                RaceId = race.RaceId,
                Name = race.Title,
                Course = (Turf.Course)race.CourseId,
                Grade = (Turf.Grade)race.Grade,
                AgeCondition = (Turf.AgeCondition)race.AgeCondition,
                GenderCondition = (Turf.GenderCondition)race.GenderCondition,
                Rotation = (Turf.Rotation)race.Rotation,
                InOut = (Turf.InOut)race.InOut,
                IsSlope = race.Slope,
                IsLocal = race.Local,
                Ground = (Turf.Ground)race.Ground,
                GroundCondition = (Turf.GroundCondition)race.GroundCondition,
                PrizeMoney = race.FirstPrize,
                Distance = race.Distance,
                Weather = (Turf.Weather)race.Weather,
                RaceNum = race.RaceNum
            };
        }

        /// <summary>
        /// Changes the given RaceParam in place and returns that same instance, so it can be
        /// chained after ToRaceParam, as in race.ToRaceParam().SetRaceDetail(detail). Turf and dirt
        /// conditions are cast straight to GroundCondition.
        /// </summary>
        public static Turf.RaceParam SetRaceDetail(this Turf.RaceParam self, VELBEVEX.Network.Common.RaceParamDetailData detail)
        {
            self.CherryBlossoms = detail.CherryBlossoms;
            self.TurfCondition = (Turf.GroundCondition)detail.TurfCondition;
            self.DirtCondition = (Turf.GroundCondition)detail.DirtCondition;
            return self;
        }
    }
}
