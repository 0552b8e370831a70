using UnityEngine;
using UnityEngine.UI;

namespace Drabelor.UI
{
    /// <summary>
    /// An online race as the lists show it: name, course and start time.
    /// </summary>
    public class OnlineRaceItem : MonoBehaviour
    {
        public enum EntryState { }

        [SerializeField]
        private Text raceName;
        [SerializeField]
        private Text startTime;

        public void SetOnlineRace(OnlineRaceParam race)
        {
            this.raceName.text = race.RaceParam.Name;
            this.startTime.text = race.StartTime.ToString("HH:mm");
        }
    }
}
