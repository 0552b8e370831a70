/*
 * Shows an event's reward list after its child textures load. The title and points are filled in,
 * the infinite scroll view gets one row per reward item, and each row's WpRewardItemView is
 * configured as it is bound. The dialog opens only after the data is set, and the returned
 * observable fires once, on the first close.
 */
using System.Collections.Generic;
using Turf;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UniRx.Async;
using TimeSpanExtentions;
using LinqUtil;

namespace Drabelor.UI
{
    public class EventRewardPopup : TextDialog
    {
        [SerializeField]
        private Text title;
        [SerializeField]
        private Text wp;
        [SerializeField]
        private InfiniteScrollView scroll;

        private List<GameObject> items;
        private PoolManager pool;

        public IObservable<Unit> Show(EventReward_ reward)
        {
            TextureLoader.LoadAllChildrenAsObservable(this.gameObject.transform).Subscribe(_ =>
            {
                this.title.text = reward.eventName;
                this.wp.text = reward.wp.ToString();

                this.scroll.Initialize();
                this.scroll.SetData(reward.items.Count, (t, i) =>
                {
                    // The scroll view may ask for indices past the item count, for example to fill
                    // spare pooled rows. Those are left untouched.
                    if (reward.items.Count <= i)
                    {
                        return;
                    }
                    EventRewardItem_ item = reward.items[i];
                    t.GetComponent<WpRewardItemView>().Initialize(item.id, item.type, item.name, item.num);
                });
                this.Open();
            });

            return this.OnClose.Take(1);
        }
    }
}
