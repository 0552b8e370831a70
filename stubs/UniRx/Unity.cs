// Replacement for UniRx (not its code): the Unity side. Frame and time operators run on the
// engine's frames and game time (Time.time), driven by one MainThreadDispatcher behaviour that is
// made on demand and made again after it was destroyed (Host.Reset drops what was pending).
// Also AddTo, ObserveEveryValueChanged, the UI events and UpdateAsObservable.
using System;
using System.Collections.Generic;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace UniRx
{
    internal sealed class MainThreadDispatcher : MonoBehaviour
    {
        private static MainThreadDispatcher instance;

        [NonSerialized] private readonly List<Work> work = new List<Work>();

        /// <summary>Calls tick in each frame's Update, from the next one that this dispatcher
        /// reaches, until tick returns false or the returned disposable is disposed.</summary>
        public static IDisposable EveryFrame(Func<bool> tick)
        {
            if (instance == null)
            {
                instance = new GameObject("MainThreadDispatcher").AddComponent<MainThreadDispatcher>();
                DontDestroyOnLoad(instance.gameObject);
            }
            var item = new Work(tick);
            instance.work.Add(item);
            return item;
        }

        private void Update()
        {
            foreach (var item in this.work.ToArray())
            {
                if (item.Stopped) continue;
                try
                {
                    if (!item.Tick()) item.Stopped = true;
                }
                catch (Exception e)
                {
                    item.Stopped = true;
                    Debug.LogException(e);
                }
            }
            this.work.RemoveAll(item => item.Stopped);
        }

        private sealed class Work : IDisposable
        {
            public readonly Func<bool> Tick;
            public bool Stopped;

            public Work(Func<bool> tick) { this.Tick = tick; }

            public void Dispose() { this.Stopped = true; }
        }
    }

    public static partial class Observable
    {
        /// <summary>0 in the first frame whose game time is at least the subscription time plus
        /// dueTime (less TimeTolerance), then completes.</summary>
        public static IObservable<long> Timer(TimeSpan dueTime)
        {
            return TimerOnGameTime(dueTime, null);
        }

        /// <summary>0 at dueTime, then 1, 2, ... each period (at most one value a frame).</summary>
        public static IObservable<long> Timer(TimeSpan dueTime, TimeSpan period)
        {
            return TimerOnGameTime(dueTime, period);
        }

        public static IObservable<long> Interval(TimeSpan period)
        {
            return TimerOnGameTime(period, period);
        }

        // Time.time adds up float frame times and falls a little behind (60 frames of 1/60 s give
        // 0.9999997 s), so a due time reached within this margin counts as reached.
        private const double TimeTolerance = 1e-4;

        private static IObservable<long> TimerOnGameTime(TimeSpan dueTime, TimeSpan? period)
        {
            return Create<long>(observer =>
            {
                double due = Time.time + dueTime.TotalSeconds - TimeTolerance;
                long count = 0;
                return MainThreadDispatcher.EveryFrame(() =>
                {
                    if (Time.time < due) return true;
                    observer.OnNext(count++);
                    if (period == null)
                    {
                        observer.OnCompleted();
                        return false;
                    }
                    due += period.Value.TotalSeconds;
                    return true;
                });
            });
        }

        /// <summary>0 once the given number of frames has begun after subscribing (1: the next
        /// frame), then completes.</summary>
        public static IObservable<long> TimerFrame(int dueTimeFrameCount)
        {
            return Create<long>(observer =>
            {
                int due = Time.frameCount + dueTimeFrameCount;
                return MainThreadDispatcher.EveryFrame(() =>
                {
                    if (Time.frameCount < due) return true;
                    observer.OnNext(0);
                    observer.OnCompleted();
                    return false;
                });
            });
        }

        /// <summary>The latest value once frameCount frames have passed with no newer one; a value
        /// still held when the source completes is given before OnCompleted.</summary>
        public static IObservable<T> ThrottleFrame<T>(this IObservable<T> source, int frameCount)
        {
            return Create<T>(observer =>
            {
                bool pending = false;
                T latest = default(T);
                int due = 0;
                var subscriptions = new DisposableList();
                subscriptions.Add(MainThreadDispatcher.EveryFrame(() =>
                {
                    if (pending && Time.frameCount >= due)
                    {
                        pending = false;
                        observer.OnNext(latest);
                    }
                    return true;
                }));
                subscriptions.Add(source.Subscribe(Observer.Create<T>(x =>
                {
                    latest = x;
                    pending = true;
                    due = Time.frameCount + frameCount;
                }, observer.OnError, () =>
                {
                    if (pending)
                    {
                        pending = false;
                        observer.OnNext(latest);
                    }
                    observer.OnCompleted();
                })));
                return subscriptions;
            });
        }

        /// <summary>The selected value at once, then each frame when it has changed. Completes when a
        /// source that is a UnityEngine.Object is destroyed.</summary>
        public static IObservable<TProperty> ObserveEveryValueChanged<TSource, TProperty>(this TSource source, Func<TSource, TProperty> propertySelector)
            where TSource : class
        {
            return Create<TProperty>(observer =>
            {
                var unityObject = source as UnityEngine.Object;
                Func<bool> gone = () => source == null || (!ReferenceEquals(unityObject, null) && unityObject == null);
                if (gone())
                {
                    observer.OnCompleted();
                    return Disposable.Empty;
                }
                var comparer = EqualityComparer<TProperty>.Default;
                TProperty last;
                try { last = propertySelector(source); } catch (Exception e) { observer.OnError(e); return Disposable.Empty; }
                observer.OnNext(last);
                return MainThreadDispatcher.EveryFrame(() =>
                {
                    if (gone())
                    {
                        observer.OnCompleted();
                        return false;
                    }
                    TProperty current;
                    try { current = propertySelector(source); } catch (Exception e) { observer.OnError(e); return false; }
                    if (comparer.Equals(current, last)) return true;
                    last = current;
                    observer.OnNext(current);
                    return true;
                });
            });
        }
    }

    public static class DisposableExtensions
    {
        /// <summary>Disposes the subscription when the component's GameObject is destroyed.</summary>
        public static T AddTo<T>(this T disposable, Component component) where T : IDisposable
        {
            if (component == null)
            {
                disposable.Dispose();
                return disposable;
            }
            return disposable.AddTo(component.gameObject);
        }

        /// <summary>Disposes the subscription when the GameObject is destroyed (at once if it already is).</summary>
        public static T AddTo<T>(this T disposable, GameObject gameObject) where T : IDisposable
        {
            if (gameObject == null)
            {
                disposable.Dispose();
                return disposable;
            }
            ObservableDestroyTrigger.Of(gameObject).Add(disposable);
            return disposable;
        }
    }

    public static class UnityUIExtensions
    {
        public static IObservable<Unit> OnClickAsObservable(this Button button)
        {
            return Observable.Create<Unit>(observer =>
            {
                UnityEngine.Events.UnityAction listener = () => observer.OnNext(Unit.Default);
                button.onClick.AddListener(listener);
                return Disposable.Create(() => button.onClick.RemoveListener(listener));
            });
        }

        /// <summary>The current isOn at once, then each change.</summary>
        public static IObservable<bool> OnValueChangedAsObservable(this Toggle toggle)
        {
            return Observable.Create<bool>(observer =>
            {
                UnityEngine.Events.UnityAction<bool> listener = observer.OnNext;
                observer.OnNext(toggle.isOn);
                toggle.onValueChanged.AddListener(listener);
                return Disposable.Create(() => toggle.onValueChanged.RemoveListener(listener));
            });
        }
    }
}

namespace UniRx.Triggers
{
    /// <summary>Disposes what AddTo gave it when its GameObject is destroyed.</summary>
    internal sealed class ObservableDestroyTrigger : MonoBehaviour
    {
        [NonSerialized] private readonly List<IDisposable> disposables = new List<IDisposable>();
        [NonSerialized] private bool hadAwake;
        [NonSerialized] private bool done;

        public static ObservableDestroyTrigger Of(GameObject gameObject)
        {
            var trigger = gameObject.GetComponent<ObservableDestroyTrigger>();
            if (trigger != null) return trigger;
            trigger = gameObject.AddComponent<ObservableDestroyTrigger>();
            if (!trigger.hadAwake)
            {
                // On an inactive object that never wakes, the engine sends no OnDestroy: watch it.
                MainThreadDispatcher.EveryFrame(() =>
                {
                    if (trigger.hadAwake) return false;
                    if (trigger != null) return true;
                    trigger.DisposeAll();
                    return false;
                });
            }
            return trigger;
        }

        public void Add(IDisposable disposable)
        {
            if (this.done) disposable.Dispose(); else this.disposables.Add(disposable);
        }

        private void Awake() { this.hadAwake = true; }

        private void OnDestroy() { this.DisposeAll(); }

        private void DisposeAll()
        {
            if (this.done) return;
            this.done = true;
            var all = this.disposables.ToArray();
            this.disposables.Clear();
            foreach (var disposable in all) disposable.Dispose();
        }
    }

    /// <summary>Gives a Unit in each of its GameObject's Updates; completes when destroyed.</summary>
    internal sealed class ObservableUpdateTrigger : MonoBehaviour
    {
        [NonSerialized] private readonly Subject<Unit> update = new Subject<Unit>();

        public IObservable<Unit> UpdateAsObservable() { return this.update; }

        private void Update() { this.update.OnNext(Unit.Default); }

        private void OnDestroy() { this.update.OnCompleted(); }
    }

    public static class ObservableTriggerExtensions
    {
        public static IObservable<Unit> UpdateAsObservable(this Component component)
        {
            if (component == null || component.gameObject == null) return Observable.Empty<Unit>();
            var trigger = component.gameObject.GetComponent<ObservableUpdateTrigger>();
            if (trigger == null) trigger = component.gameObject.AddComponent<ObservableUpdateTrigger>();
            return trigger.UpdateAsObservable();
        }
    }
}

namespace UniRx.Async
{
    // The game names this namespace in using directives only; a namespace needs a type to exist.
    internal static class NamespaceMarker { }
}

namespace UniRx.Async.Triggers
{
    internal static class NamespaceMarker { }
}
