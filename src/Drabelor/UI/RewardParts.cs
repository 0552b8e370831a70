using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Drabelor.UI
{
    /// <summary>
    /// An event's reward: the event, the points won and the items.
    /// </summary>
    [Serializable]
    public class EventReward_
    {
        public string eventName;
        public int wp;
        public List<EventRewardItem_> items = new List<EventRewardItem_>();
    }

    [Serializable]
    public class EventRewardItem_
    {
        public int id;
        public int type;
        public string name;
        public int num;
    }

    /// <summary>
    /// A scrolled list of cells cloned from a template; SetData fills cell i through the
    /// callback.
    /// </summary>
    public class InfiniteScrollView : MonoBehaviour
    {
        [SerializeField]
        private GameObject itemTemplate;

        private readonly List<GameObject> items = new List<GameObject>();

        public void Initialize()
        {
            this.itemTemplate.SetActive(false);
            foreach (var item in this.items)
            {
                Destroy(item);
            }
            this.items.Clear();
        }

        public void SetData(int count, Action<Transform, int> onUpdateItem)
        {
            for (int i = 0; i < count; i++)
            {
                var item = Instantiate(this.itemTemplate, this.itemTemplate.transform.parent, false);
                item.SetActive(true);
                this.items.Add(item);
                onUpdateItem(item.transform, i);
            }
        }
    }

    /// <summary>
    /// A reward item: its name and how many.
    /// </summary>
    public class WpRewardItemView : MonoBehaviour
    {
        [SerializeField]
        private Text itemName;
        [SerializeField]
        private Text num;

        public void Initialize(int id, int type, string name, int num)
        {
            this.itemName.text = name;
            this.num.text = "x" + num;
        }
    }

    /// <summary>
    /// The user's experience toward the next rank.
    /// </summary>
    public class UserExpGauge : RangesBasedLevelGaugeBase
    {
    }

    /// <summary>
    /// The online rank points toward the next rank.
    /// </summary>
    public class RankPtMarkerGauge : RangesBasedLevelGaugeBase
    {
    }
}
