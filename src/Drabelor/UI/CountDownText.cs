/*
 * Holds a remaining time that setting RemainderTime restarts and every frame shortens, and redraws
 * the text after both.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Drabelor.UI
{
    /// <summary>
    /// Time left, counting down in game time, as h:mm:ss.
    /// </summary>
    public class CountDownText : MonoBehaviour
    {
        [SerializeField]
        private Text text;

        private TimeSpan remainder;

        public TimeSpan RemainderTime
        {
            set
            {
                this.remainder = value;
                this.show();
            }
        }

        void Update()
        {
            // Time.deltaTime follows the time scale, so pausing the time scale stops the count.
            this.remainder -= TimeSpan.FromSeconds(Time.deltaTime);
            this.show();
        }

        private void show()
        {
            // The time is clamped so an overrun shows 0:00:00. Hours are total hours, so 26 hours
            // shows 26:00:00.
            var left = this.remainder < TimeSpan.Zero ? TimeSpan.Zero : this.remainder;
            this.text.text = string.Format("{0}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);
        }
    }
}
