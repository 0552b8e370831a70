/*
 * Fills a reward-points dialog once its child textures have loaded, then animates two counters.
 * The running total counts up from its value before this event to the new total, and the
 * points-to-next counter counts down to zero. The caller gets an observable that fires on the
 * first close.
 */
using System;
using Turf;
using Turf.EnumExtensions;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using TimeSpanExtentions;
using LinqUtil;
using Drabelor.Sound;
using ObservableExtensions;

namespace Drabelor.UI
{
    public class EventPointPopup : TextDialog
    {
        [SerializeField]
        private Text title;
        [SerializeField]
        private Text wp;
        [SerializeField]
        private Text margin;
        [SerializeField]
        private Text marginBonus;
        [SerializeField]
        private Text specialBonus;
        [SerializeField]
        private Text totalWp;
        [SerializeField]
        private Text nextWp;

        /// <summary>
        /// totalWp is the total after this event's wp has been added. The value shown first is
        /// totalWp - wp, for example 1500 - 300 = 1200, and it counts up to 1500.
        /// </summary>
        public IObservable<Unit> Show(int userOrder,string title, string eventName, int wp, int totalWp, int margin, int marginBonus, float specialBonus, int nextWp)
        {
            TextureLoader.LoadAllChildrenAsObservable(this.gameObject.transform).Subscribe(_ =>
            {
                this.Open();
                this.title.text = title;
                this.wp.text = wp.ToString();
                var prevWp = totalWp - wp;
                this.totalWp.text = prevWp.ToString();
                // The margin is shown only for first place. Any other order shows a dash.
                this.margin.text = userOrder == 1 ? EnumExtensions.HorseMerginIdToString(margin):"-";
                this.marginBonus.text = marginBonus.ToString();
                this.specialBonus.text = specialBonus.ToString();
                this.nextWp.text = nextWp.ToString();

                float wait = 1.0f;
                float duration = 1.0f;
                var start = DateTime.Now.AddSeconds(wait);
                // After a 1 s wait, the time elapsed since the wait ended is sampled at the frame
                // interval in effect at the time of the call, for 1 s. A final value equal to
                // duration is appended so both counters always finish exactly.
                Observable.Concat(
                    Observable.Timer(TimeSpan.FromSeconds(wait), TimeSpan.FromSeconds(Time.deltaTime))
                    .Select(__ => DateTime.Now - start)
                    .TakeWhile(x => x <= TimeSpan.FromSeconds(duration))
                    .Select(x => (float)(x.TotalMilliseconds / 1000.0)),Observable.Return(duration))
                .Subscribe(x =>
                {
                    // With prevWp 1200, totalWp 1500 and x = 0.5, this shows 1350. A nextWp of 400
                    // shows 200 at the same moment. The int cast truncates, and the appended final
                    // value lands both counters exactly on their targets.
                    this.totalWp.text = ((int)Mathf.Lerp(prevWp, totalWp, x / duration)).ToString();
                    this.nextWp.text = ((int)Mathf.Lerp(nextWp, 0, x / duration)).ToString();
                });
            });

            // Returned at once, before textures load. Take(1) completes the sequence after the
            // first close.
            return this.OnClose.Take(1);
        }
    }
}
