using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Drabelor.UI
{
    /// <summary>
    /// A gauge over consecutive ranges, one level each: the value's range gives the level,
    /// FirstLevel for the first range. Setting Parameter moves the value there over time; the level
    /// follows as the value crosses each range, and OnStopAnimation fires when the value arrives.
    /// </summary>
    public abstract class RangesBasedLevelGaugeBase : MonoBehaviour
    {
        [SerializeField]
        private float duration = 1f;
        [SerializeField]
        private Text valueText;
        [SerializeField]
        private Text levelText;
        [SerializeField]
        private List<FloatRange> levelRanges = new List<FloatRange>();

        private readonly ReactiveProperty<int> level = new ReactiveProperty<int>(0);
        private readonly Subject<Unit> onStopAnimation = new Subject<Unit>();
        private Tween tween;
        private float value;
        private float min;
        private float max = float.MaxValue;

        public int FirstLevel { get; set; }

        public IList<FloatRange> LevelRanges
        {
            get { return this.levelRanges; }
            set { this.levelRanges = value.ToList(); }
        }

        public IReadOnlyReactiveProperty<int> Level
        {
            get { return this.level; }
        }

        public IObservable<Unit> OnStopAnimation
        {
            get { return this.onStopAnimation; }
        }

        /// <summary>
        /// Sets the ranges and puts the value at the parameter at once, kept between min and max.
        /// </summary>
        public void Initialize(IList<FloatRange> ranges, float parameter, float min, float max)
        {
            this.LevelRanges = ranges;
            this.min = min;
            this.max = max;
            if (this.tween != null)
            {
                this.tween.Kill();
            }
            this.show(Mathf.Clamp(parameter, min, max));
        }

        public float Parameter
        {
            set
            {
                if (this.tween != null)
                {
                    this.tween.Kill();
                }
                this.tween = DOTween.To(() => this.value, this.show, Mathf.Clamp(value, this.min, this.max), this.duration)
                    .OnComplete(() => this.onStopAnimation.OnNext(Unit.Default));
            }
        }

        private void show(float parameter)
        {
            this.value = parameter;
            this.level.Value = this.levelOf(parameter);
            if (this.valueText != null)
            {
                this.valueText.text = ((int)parameter).ToString();
            }
            if (this.levelText != null)
            {
                this.levelText.text = this.level.Value.ToString();
            }
        }

        /// <summary>
        /// Past the last range the level is one more than the last; below the first it is
        /// FirstLevel.
        /// </summary>
        private int levelOf(float parameter)
        {
            if (this.LevelRanges == null || this.LevelRanges.Count == 0)
            {
                return this.FirstLevel;
            }
            for (int i = 0; i < this.LevelRanges.Count; i++)
            {
                if (parameter < this.LevelRanges[i].Max)
                {
                    return this.FirstLevel + i;
                }
            }
            return this.FirstLevel + this.LevelRanges.Count;
        }
    }
}
