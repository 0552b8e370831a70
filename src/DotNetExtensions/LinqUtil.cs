using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine.Events;
using UnityEngine.UI;

namespace LinqUtil
{
    public static class LinqUtil
    {
        /// <summary>
        /// Pairs the items of two sequences in order, as far as the shorter one goes.
        /// </summary>
        public static IEnumerable<TResult> Zip<TFirst, TSecond, TResult>(this IEnumerable<TFirst> first, IEnumerable<TSecond> second, Func<TFirst, TSecond, TResult> resultSelector)
        {
            using (var a = first.GetEnumerator())
            using (var b = second.GetEnumerator())
            {
                while (a.MoveNext() && b.MoveNext())
                {
                    yield return resultSelector(a.Current, b.Current);
                }
            }
        }

        /// <summary>
        /// The list index of each toggle as it is turned on from now on.
        /// </summary>
        public static IObservable<int> AsIndexObservable(this List<Toggle> toggles)
        {
            return toggles.Select((toggle, i) => Observable.Create<int>(observer =>
            {
                UnityAction<bool> listener = isOn =>
                {
                    if (isOn)
                    {
                        observer.OnNext(i);
                    }
                };
                toggle.onValueChanged.AddListener(listener);
                return Disposable.Create(() => toggle.onValueChanged.RemoveListener(listener));
            })).Merge();
        }
    }
}
