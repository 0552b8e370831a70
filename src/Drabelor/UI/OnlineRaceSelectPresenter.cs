using System;
using UniRx;
using UnityEngine;

namespace Drabelor.UI
{
    /// <summary>
    /// The race list: gives the race the player picks.
    /// </summary>
    public class OnlineRaceSelectPresenter : MonoBehaviour, IObservable<OnlineRaceParam>
    {
        private readonly ReactiveProperty<OnlineRaceParam> selected = new ReactiveProperty<OnlineRaceParam>(null);

        /// <summary>
        /// The player picks the race.
        /// </summary>
        public void Select(OnlineRaceParam race)
        {
            this.selected.Value = race;
        }

        public IDisposable Subscribe(IObserver<OnlineRaceParam> observer)
        {
            return this.selected.Subscribe(observer);
        }
    }
}
