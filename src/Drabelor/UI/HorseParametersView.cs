/*
 * Serves as the IHorseParametersView that a screen fills. The six ability gauges and the distance
 * gauge are serialized components handed out through the interface. The name, weight, weight
 * change, condition and arrow are write-only properties that format straight into their Text
 * fields. Every other member is an auto-property that stores what it is given and draws nothing,
 * so reading it back gives the last value set. IHorseParametersViewExtension.Initialize fills the
 * view through the interface.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Turf;

namespace Drabelor.UI
{
    /// <summary>
    /// A horse's parameters: gauges for the abilities and the distance range, and its name, weight
    /// and condition. What no screen here shows is only kept.
    /// </summary>
    public class HorseParametersView : MonoBehaviour, IHorseParametersView
    {
        [SerializeField]
        private HorseParameterLevelGauge speed;
        [SerializeField]
        private HorseParameterLevelGauge stamina;
        [SerializeField]
        private HorseParameterLevelGauge guts;
        [SerializeField]
        private HorseParameterLevelGauge agility;
        [SerializeField]
        private HorseParameterLevelGauge temper;
        [SerializeField]
        private HorseParameterLevelGauge gate;
        [SerializeField]
        private DistAdjustGauge distAdjust;
        [SerializeField]
        private Text horseName;
        [SerializeField]
        private Text weight;
        [SerializeField]
        private Text diffWeight;
        [SerializeField]
        private Text condition;
        [SerializeField]
        private Text conditionArrow;

        /// <summary>
        /// The gauges are returned as their interfaces, so callers drive them through
        /// IHorseParameterLevelGauge and never reach the components.
        /// </summary>
        public IHorseParameterLevelGauge Speed { get { return this.speed; } }
        public IHorseParameterLevelGauge Stamina { get { return this.stamina; } }
        public IHorseParameterLevelGauge Guts { get { return this.guts; } }
        public IHorseParameterLevelGauge Agility { get { return this.agility; } }
        public IHorseParameterLevelGauge Temper { get { return this.temper; } }
        public IHorseParameterLevelGauge Gate { get { return this.gate; } }
        /// <summary>
        /// No serialized gauge backs Growth. It is only whatever object a caller assigns, and it is
        /// null until then.
        /// </summary>
        public IParameterGauge Growth { get; set; }
        public IDistAdjustGauge DistAdjust { get { return this.distAdjust; } }
        public string HorseName
        {
            // Write-only: the Text field alone holds the name, so there is nothing to read back.
            set { this.horseName.text = value; }
        }

        public string GrowthType { get; set; }
        public HorseGrowthStateType MaturityType { get; set; }
        public string HorseColor { get; set; }
        public int Weight
        {
            // A weight of 480 shows as "480kg".
            set { this.weight.text = value + "kg"; }
        }

        public int DiffWeight
        {
            // Zero is caught first and shown as ±0 instead of going to the "+#;-#" format, which
            // gives +4 for 4 and -4 for -4.
            set { this.diffWeight.text = value == 0 ? "±0" : value.ToString("+#;-#"); }
        }

        public int Condition
        {
            // Condition is shown as the bare number, with no sign or unit.
            set { this.condition.text = value.ToString(); }
        }

        /// <summary>
        /// ↑ rising, ↓ falling, → keeping; nothing for null.
        /// </summary>
        public ConditionDirection? ConditionArrow
        {
            // Only Up and Down are tested, so every other direction that is not null falls through
            // to →.
            set { this.conditionArrow.text = value == null ? string.Empty : value == ConditionDirection.Up ? "↑" : value == ConditionDirection.Down ? "↓" : "→"; }
        }

        public Turf.Gender Gender { get; set; }
        public int Age { get; set; }
        public int? Tiredness { get; set; }
        public Sprite HorseIcon { get; set; }
        public Aptitude? AptMuddy { get; set; }
        public Aptitude? AptTurf { get; set; }
        public Aptitude? AptDirt { get; set; }
        public Aptitude? AptAW { get; set; }
        public RunningStyle? RunningStyle { get; set; }
        public Aptitude? AptTurnSmall { get; set; }
        public Aptitude? AptTurnLeft { get; set; }
        public Aptitude? AptTurnRight { get; set; }
        public Aptitude? AptSlope { get; set; }
        public int PrizeMoney { get; set; }
        public int TotalPrizeMoney { get; set; }
        /// <summary>
        /// MainJockey and RaceRecord are stored as given, and nothing here reads the two numbers of
        /// either pair.
        /// </summary>
        public Tuple<int, int> MainJockey { get; set; }
        public Tuple<int, int> RaceRecord { get; set; }
        public string Sire { get; set; }
        public string Dam { get; set; }
        public string DamSire { get; set; }
        public HorseType Type { get; set; }
        public int Mating { get; set; }
        public int MatingMax { get; set; }
        public int RemainderYears { get; set; }
        public int Price { get; set; }
        public bool Pregnancy { get; set; }
        public bool FirstGet { get; set; }
        public Rank HorseRank { get; set; }
        public void HorseIconSet(RaceHorseParam horse)
        {
            throw new System.NotSupportedException();
        }

        public string BroodmareGrowthType { get; set; }
        public string BroodmareLineage { get; set; }
        public bool NomalDetail { get; set; }
        public bool BroodmareDetail { get; set; }
        public string PregnancySire { get; set; }
        public void Initialize()
        {
            throw new System.NotSupportedException();
        }

        public void Hide(bool hiding)
        {
            throw new System.NotSupportedException();
        }
    }
}
