/*
 * Stable screen view: Initialize takes the stable count and the current index, OnHorseChange emits
 * an int index, and write-only setters push rest, spa and availability state into the view.
 */
using System;
using Turf;
using UniRx;

namespace Drabelor.UI
{
    public interface IStableView
    {
        void Initialize(int stableNum, int current);

        IObservable<int> OnHorseChange { get; }

        bool IsResting { get; set; }

        ProgressSpan RemainderRestSpan { set; }

        bool IsEmpty { set; }

        bool CanTrain { set; }

        bool CanRace { set; }

        int TirednessBeforeSpa { set; }

        int TirednessAfterSpa { set; }

        int SpaCount { set; }

        PagingScrollRect ScrollRect { get; }

        bool ArrowActive { set; }
    }
}
