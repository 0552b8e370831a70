/*
 * Trophy view: CreateList takes trophies grouped as one list per month plus an asset path; Toggles
 * exposes Unity UI toggles.
 */
using System;
using System.Collections.Generic;
using UniRx;
using Turf;
using UnityEngine.UI;

namespace Drabelor.UI
{
    public interface ITrophyView
    {
        void Initialize();

        IObservable<Unit> CreateList(List<List<TrophyData>> trophyMonthList, string assetPath);

        Toggle[] Toggles { get; }
    }
}
