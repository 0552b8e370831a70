using System;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Drabelor.UI
{
    public static class UIObservableExtensions
    {
        /// <summary>
        /// Clicks, each one followed by seconds of game time in which further clicks are dropped.
        /// </summary>
        public static IObservable<Unit> OnClickAsObservableWithTime(this Button button, float seconds)
        {
            var last = float.NegativeInfinity;
            return button.OnClickAsObservable().Where(_ =>
            {
                if (Time.time - last < seconds)
                {
                    return false;
                }
                last = Time.time;
                return true;
            });
        }

        /// <summary>
        /// Clicks, each one followed by frames in which further clicks are dropped.
        /// </summary>
        public static IObservable<Unit> OnClickAsObservableWithFrame(this Button button, int frames)
        {
            var last = int.MinValue / 2;
            return button.OnClickAsObservable().Where(_ =>
            {
                if (Time.frameCount - last < frames)
                {
                    return false;
                }
                last = Time.frameCount;
                return true;
            });
        }

        /// <summary>
        /// Emits once when the tween completes.
        /// </summary>
        public static IObservable<Unit> OnCompleteAsObservable(this Tween tween)
        {
            var subject = new AsyncSubject<Unit>();
            tween.OnComplete(() =>
            {
                subject.OnNext(Unit.Default);
                subject.OnCompleted();
            });
            return subject;
        }
    }
}
