using System;
using System.Collections.Generic;
using VELBEVEX.Network;

namespace Drabelor
{
    public interface IMission
    {
        List<MissionParam> MissionDatas { get; set; }

        UniRx.IObservable<CommandBase> MissionInventory(InventoryMissionType type);

        UniRx.IObservable<CommandBase> MissionOrder(int missionId);

        UniRx.IObservable<CommandBase> MissionGetReward(int[] missionIds);
    }

    /// <summary> インベントリミッションの種類 </summary>
    public enum InventoryMissionType
    {
        Normal = 1, //通常
        /// <summary>
        /// Episord is 2 and Story is 3. The same name Story has a different value in MissionType,
        /// where it is 6.
        /// </summary>
        Episord,    //エピソードデイリー
        Story,      //ストーリー
    }

    /// <summary> ミッションの種類 </summary>
    public enum MissionType
    {
        Daily = 1,      // デイリーミッション
        Beginner,       // 新規プレイヤーミッション
        Event,          // イベントミッション
        ClubPersonal,   // クラブ個人ミッション
        Club,           // クラブミッション
        Story,          // ストーリーミッション
        Horse,          // 馬のミッション
        Achievement,    //アチーブメントミッション
        SubStory,       //サブストーリーミッション

        /// <summary>
        /// Num is 10, one past SubStory (9), because numbering starts at 1.
        /// </summary>
        Num,    // enum項目数
    }

    /// <summary> ミッションのステータス </summary>
    public enum MissionStatus
    {
        None = 1,       // なし
        NoneOrder,     // 指示前
        Order,         // 指示中
        Reward,        // 報酬受取済み
        Clear,         // クリア
        /// <summary>
        /// Num is 6, one past Clear (5).
        /// </summary>
        Num,    // enum項目数
    }
}
