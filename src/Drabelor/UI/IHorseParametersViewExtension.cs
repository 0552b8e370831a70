/*
 * Fills an IHorseParametersView from a RaceHorseParam and animates its numbers. Initialize sets
 * every shown value and the gauges' gains at once. ApplyTrainingEffect later moves the gauges to
 * new values. The DO methods tween the weight, the weight change and the condition. Every gauge
 * shares the same ceiling.
 */
using DG.Tweening;
using Turf;

namespace Drabelor.UI
{
    public static class IHorseParametersViewExtension
    {
        /// <summary>
        /// Shows the horse: each ability gauge at its value with the effect's gain beside it, the
        /// distance range, the weight and its change, and the condition with its arrow.
        /// </summary>
        public static void Initialize(this IHorseParametersView view, RaceHorseParam horse, DifferenceHorseParameters effect)
        {
            view.HorseName = horse.Name;
            // Each gauge gets its value, the 100 ceiling and the matching difference from effect,
            // so effect must not be null.
            view.Speed.Initialize(horse.Speed, MaxParameter, effect.DiffSpeed);
            view.Stamina.Initialize(horse.Stamina, MaxParameter, effect.DiffStamina);
            view.Guts.Initialize(horse.Guts, MaxParameter, effect.DiffGuts);
            view.Agility.Initialize(horse.Agility, MaxParameter, effect.DiffAgility);
            view.Temper.Initialize(horse.Temper, MaxParameter, effect.DiffTemper);
            view.Gate.Initialize(horse.Gate, MaxParameter, effect.DiffGate);
            // DistanceMin and DistanceMax become one range, low end first.
            view.DistAdjust.Range = FloatRange.Create(horse.DistanceMin, horse.DistanceMax);
            view.Weight = horse.Weight;
            view.DiffWeight = horse.DiffWeight;
            view.Condition = horse.Condition;
            view.ConditionArrow = horse.ConditionDirection;
        }

        /// <summary>
        /// Moves each ability gauge to the horse's value.
        /// </summary>
        public static void ApplyTrainingEffect(this IHorseParametersView view, RaceHorseParam horse)
        {
            // Only the gauges change here. The name, weight and condition keep what Initialize or
            // the tweens gave them.
            view.Speed.Parameter = horse.Speed;
            view.Stamina.Parameter = horse.Stamina;
            view.Guts.Parameter = horse.Guts;
            view.Agility.Parameter = horse.Agility;
            view.Temper.Parameter = horse.Temper;
            view.Gate.Parameter = horse.Gate;
        }

        public static Tween DOWeight(this IHorseParametersView view, int from, int to, float duration)
        {
            // The tween reads its current value back from this local copy, so the copy starts at
            // from. The view's Weight is write-only and cannot report its own value.
            var value = from;
            // Each step writes the interpolated int to both the copy and the view, so 470 to 480
            // passes through the ints between them.
            return DOTween.To(() => value, x => view.Weight = value = x, to, duration);
        }

        public static Tween DODiffWeight(this IHorseParametersView view, int from, int to, float duration)
        {
            var value = from;
            return DOTween.To(() => value, x => view.DiffWeight = value = x, to, duration);
        }

        public static Tween DOCondition(this IHorseParametersView view, int from, int to, float duration)
        {
            var value = from;
            return DOTween.To(() => value, x => view.Condition = value = x, to, duration);
        }

        /// <summary>
        /// 能力の上限
        /// </summary>
        private const float MaxParameter = 100f;
    }
}
