using System.Collections.Generic;
using UnityEngine;
using Drabelor.UserData;
using Turf;
using Drabelor.MasterData;
using UnityEngine.UI;

namespace Drabelor.UI
{
    /// <summary>
    /// オンライン競走馬のステータスのインターフェイスです
    /// </summary>
    public interface IOnlineHorseParametersView : IHorseParametersView, IHideable
    {
        /// <summary>
        /// 残り出走可能な数
        /// </summary>
        int RemainderEntryCount { set; }

        /// <summary>
        /// 決定ボタン
        /// </summary>
        Button Button { get; }

        /// <summary>
        /// リザーブ番号
        /// </summary>
        int Number { set; }

        /// <summary>
        /// 距離の範囲
        /// </summary>
        KeyValuePair<float, float> DistanceRange { set; }
        
        /// <summary>
        /// WFCとは関係なし。
        /// 普通にエントリー可能かどうか。
        /// グレード制限、上限などが該当する
        /// </summary>
        bool CanEnter { set; }
        
        /// <summary>
        /// 年齢条件に合致か
        /// </summary>
        bool MatchAgeCond { set; }

        /// <summary>
        /// 性別条件に合致か
        /// </summary>
        bool MatchGenderCond { set; }

        /// <summary>
        /// ユーザー条件に合致か
        /// </summary>
        bool MatchUserCond { set; }

        /// <summary>
        /// ユーザー条件についての記述
        /// </summary>
        string UserCond { set; }

        /// <summary>
        /// 競走馬の選択状態
        /// </summary>
        bool SelectMarker { set; }
    }
}
