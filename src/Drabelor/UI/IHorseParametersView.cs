using System;
using UnityEngine;
using Drabelor.UserData;
using Turf;
using Drabelor.MasterData;
using UniRx;

namespace Drabelor.UI
{
    /// <summary>
    /// 馬のステータスのインターフェイスです
    /// </summary>
    public interface IHorseParametersView : IHideable
    {
        /// <summary>
        /// スピードのゲージ 
        /// </summary>
        IHorseParameterLevelGauge Speed { get; }       

        /// <summary>
        /// スタミナゲージ
        /// </summary> 
        IHorseParameterLevelGauge Stamina { get; }        
        
        /// <summary>
        /// 根性ゲージ
        /// </summary> 
        IHorseParameterLevelGauge Guts { get; }
        
        /// <summary>
        /// 敏捷性ゲージ
        /// </summary> 
        IHorseParameterLevelGauge Agility { get; }
        
        /// <summary>
        /// 最終仕上上がりゲージ
        /// </summary> 
        IHorseParameterLevelGauge Temper { get; }
        
        /// <summary>
        /// スタートゲージ
        /// </summary> 
        IHorseParameterLevelGauge Gate { get; }
        
        /// <summary>
        /// 成長値ゲージ
        /// </summary> 
        IParameterGauge Growth { get; }

        /// <summary>
        /// 距離適性ゲージ
        /// </summary> 
        IDistAdjustGauge DistAdjust { get; }
        
        /// <summary>
        /// 馬の名前 
        /// </summary> 
        string HorseName { set; }
        
        /// <summary>
        /// 成長型
        /// </summary>
        string GrowthType { set; }

        /// <summary>
        /// 成長段階
        /// </summary>
        HorseGrowthStateType MaturityType { set; }
        
        /// <summary>
        /// 毛色
        /// </summary>
        string HorseColor { set; }
        
        /// <summary>
        /// 馬体重
        /// </summary>
        int Weight { set; }
        
        /// <summary>
        /// 馬体重差
        /// </summary>
        int DiffWeight { set; }
        
        /// <summary>
        /// 調子
        /// </summary>
        int Condition { set; }

        /// <summary>
        /// 調子ゲージの方向矢印
        /// </summary>
        ConditionDirection? ConditionArrow { set; }

        /// <summary>
        /// 馬の性別
        /// </summary>
        Turf.Gender Gender { set; }
        
        /// <summary>
        /// 馬の年齢
        /// </summary>
        int Age { set; }

        /// <summary>
        /// 疲労度
        /// </summary>
        /// <value></value>
        int? Tiredness { set; }
        
        /// <summary>
        /// 馬のアイコン 
        /// </summary>
        Sprite HorseIcon { set; }
        
        /// <summary>
        /// 重馬場適正 
        /// </summary>
        Aptitude? AptMuddy { set; }
        
        /// <summary>
        /// 芝の適正  
        /// </summary>
        Aptitude? AptTurf { set; }
        
        /// <summary>
        /// ダート適正  
        /// </summary>
        Aptitude? AptDirt { set; }
        
        /// <summary>
        /// AW適正  
        /// </summary>
        Aptitude? AptAW { set; }
        
        /// <summary>
        /// 脚質   
        /// </summary>
        RunningStyle? RunningStyle { set; }
        
        /// <summary>
        /// 小回り適正  
        /// </summary>
        Aptitude? AptTurnSmall { set; }

        /// <summary>
        /// 左回り適正
        /// </summary>
        Aptitude? AptTurnLeft { set; }

        /// <summary>
        /// 右回り適正
        /// </summary>
        Aptitude? AptTurnRight { set; }

        /// <summary>
        /// 坂  適正 
        /// </summary>
        Aptitude? AptSlope { set; }

        /// <summary>
        /// 獲得賞金
        /// </summary>
        int PrizeMoney { set; }

        /// <summary>
        /// 累計賞金
        /// </summary>
        int TotalPrizeMoney { set; }

        /// <summary>
        /// 主戦騎手   
        /// </summary>
        Tuple<int, int> MainJockey { set; }

        /// <summary>
        /// 成績
        /// </summary>
        Tuple<int, int> RaceRecord { set; }

        /// <summary>
        /// 父
        /// </summary>
        string Sire { set; }

        /// <summary>
        /// 母
        /// </summary>
        string Dam { set; }

        /// <summary>
        /// 母父
        /// </summary>
        string DamSire { set; }
        
        /// <summary>
        /// タイプ
        /// </summary>
        HorseType Type { set; }
        
        // 現在の交配回数
        int Mating { set; }
        // 最大交配回数
        int MatingMax { set; }
        // 余年
        int RemainderYears { set; }
        // 交配価格
        int Price { set; }
        // 妊娠の表示
        bool Pregnancy { set; }

        // 種牡馬の初交配獲得かどうか
        bool FirstGet { set; }

        // 馬のランク
        Rank HorseRank { set; }

        /// <summary>
        /// Sets the icon from the full horse parameters, as an alternative to assigning the
        /// HorseIcon sprite directly.
        /// </summary>
        void HorseIconSet(RaceHorseParam horse);
        
        
        /// <summary>
        /// 父|成長段階
        /// </summary>
        string BroodmareGrowthType { set; }
        
        /// <summary>
        /// 父|系統
        /// </summary>
        string BroodmareLineage { set; }

        /// <summary>
        /// 通常ステータスだった場合true
        /// </summary>
        bool NomalDetail { set; }
        
        /// <summary>
        /// 繁殖ステータスだった場合true
        /// </summary>
        bool BroodmareDetail { set; }
        
        /// <summary>
        /// 交配相手の名前
        /// </summary>
        string PregnancySire { set; }
        
        /// <summary>
        /// Most members of this view are write-only. It keeps nothing a caller can read back, so
        /// the presenter must hold the values it shows. The nullable members (Tiredness,
        /// ConditionArrow, the Aptitude values and RunningStyle) can also be given null.
        /// NomalDetail and BroodmareDetail choose between the normal and breeding status layouts.
        /// Because the interface extends IHideable, the whole panel can be hidden with Hide(true).
        /// </summary>
        void Initialize();
    }
}
