using Turf;
using UnityEngine.UI;

namespace Drabelor.UI
{
    /// <summary>
    /// レースのビューのインターフェイスです
    /// </summary>
    public interface IRaceSelectView
    {
        /// <summary>
        /// タイトル
        /// </summary>
        string Title { set; }

        /// <summary>
        /// グレード
        /// </summary>
        Grade Grade { set; }

        /// <summary>
        /// 賞金額 
        /// </summary>
        int PrizeMoney { set; }

        /// <summary>
        /// 競馬場
        /// </summary>
        string Locale { set; }

        /// <summary>
        /// 内回りか外回りか 
        /// </summary>
        InOut InOut { set; }

        /// <summary>
        /// レースは左回りか右回りか？
        /// </summary>
        Rotation Rotation { set; }

        /// <summary>
        /// 天気
        /// </summary>
        Weather Weather { set; }

        /// <summary>
        /// 競馬場の状態
        /// </summary>
        Ground Ground { set; }

        /// <summary>
        /// 年齢条件
        /// </summary>
        AgeCondition AgeCond { set; }

        /// <summary>
        /// 性別条件
        /// </summary>
        GenderCondition GenderCond { set; }

        /// <summary>
        /// グランド条件
        /// </summary>
        GroundCondition GroundCond { set; }

        /// <summary>
        /// 距離
        /// </summary>
        int Distance { set; }

        /// <summary>
        /// レーススロープか
        /// </summary>
        bool IsSlope { set; }

        /// <summary>
        /// ローカルかどうか
        /// </summary>
        bool IsLocal { set; }

        /// <summary>
        /// 小回りコースかどうか
        /// </summary>
        bool IsTurnSmall { set; }

        /// <summary>
        /// オススメスコアが足りてるか
        /// </summary>
        bool IsRecommended { set; }

        /// <summary>
        /// イベント用に表示を変えるかどうか
        /// </summary>
        bool IsEventRace { set; }

        /// <summary>
        /// Clickされた時の処理
        /// </summary>
        Button.ButtonClickedEvent OnClick { get; }
    }
}
