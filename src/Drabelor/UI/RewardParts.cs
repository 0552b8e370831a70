using System;
using System.Collections.Generic;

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
}
