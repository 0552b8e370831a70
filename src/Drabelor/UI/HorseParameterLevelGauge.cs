using System;
using DG.Tweening;

namespace Drabelor.UI
{
    /// <summary>
    /// An ability gauge: the ability's value, and its level by the ranges set up for it.
    /// </summary>
    public class HorseParameterLevelGauge : RangesBasedLevelGaugeBase, IHorseParameterLevelGauge
    {
        public float AddParameter { get; set; }

        public int AddParameterLevel { get; set; }

        public float Speed { get; set; }

        public float Attenuation { get; set; }

        public void Initialize(float parameter, float max, float addPrameter)
        {
            this.AddParameter = addPrameter;
            this.Initialize(this.LevelRanges, parameter, 0f, max);
        }
    }

    public interface IDistAdjustGauge
    {
        float Max { set; }

        FloatRange Range { set; }

        Tween DORange(FloatRange range, float duration);
    }
}
