using Turf;
using UnityEngine;

namespace Drabelor.UI
{
    /// <summary>
    /// レースのリストの1行のビューのインターフェイスです
    /// </summary>
    public interface IRaceRecordItemView
    {
        /// <summary>
        /// レース名
        /// </summary>
        string Title { set; }

        /// <summary>
        /// レース場
        /// </summary>
        Turf.Course Course { set; }

        /// <summary>
        /// レースの地面
        /// </summary>
        Turf.Ground Ground { set; }

        /// <summary>
        /// レースの開催月
        /// </summary>
        int Month { set; }

        /// <summary>
        /// 場所が前半が後半かを保持する
        /// </summary>
        bool IsFirstHalf { set; }

        /// <summary>
        /// グレード
        /// </summary>
        Turf.Grade Grade { set; }

        /// <summary>
        /// 距離
        /// </summary>
        int Distance { set; }

        /// <summary>
        /// 主戦騎手
        /// </summary>
        string Jockey { set; }

        /// <summary>
        /// 順位
        /// </summary>
        int Rank { set; }

        /// <summary>
        /// 競走馬の年齢
        /// </summary>
        int Age { set; }

        /// <summary>
        /// 競走馬の馬体重
        /// </summary>
        int Weight { set; }
    }
}
