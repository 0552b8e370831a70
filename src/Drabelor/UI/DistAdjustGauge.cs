using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Drabelor.UI
{
    /// <summary>
    /// 距離適性: the horse's distance range, drawn against the longest distance shown.
    /// </summary>
    public class DistAdjustGauge : MonoBehaviour, IDistAdjustGauge
    {
        [SerializeField]
        private Text rangeText;

        private FloatRange range;

        public float Max { get; set; }

        public FloatRange Range
        {
            get { return this.range; }
            set
            {
                this.range = value;
                this.rangeText.text = (int)value.Min + "-" + (int)value.Max + "m";
            }
        }

        /// <summary>
        /// Moves both ends of the range to the new one over the duration.
        /// </summary>
        public Tween DORange(FloatRange to, float duration)
        {
            var from = this.range;
            var t = 0f;
            return DOTween.To(() => t, x =>
            {
                t = x;
                this.Range = FloatRange.Create(Mathf.Lerp(from.Min, to.Min, x), Mathf.Lerp(from.Max, to.Max, x));
            }, 1f, duration);
        }
    }
}
