// Replacement for UniRx (not its code): the observer and observable interfaces (net35 has none),
// Unit, the value-type Tuple, Disposable, and the small disposables and observers that the
// operators are built from.
using System;
using System.Collections.Generic;

namespace UniRx
{
    public interface IObserver<in T>
    {
        void OnNext(T value);
        void OnError(Exception error);
        void OnCompleted();
    }

    public interface IObservable<out T>
    {
        IDisposable Subscribe(IObserver<T> observer);
    }

    public interface IConnectableObservable<out T> : IObservable<T>
    {
        IDisposable Connect();
    }

    /// <summary>
    /// No IEquatable&lt;Unit&gt;, Equals or ToString of its own, unlike UniRx's Unit.
    /// ValueType.Equals still counts any two Units as equal.
    /// </summary>
    public struct Unit
    {
        public static readonly Unit Default = new Unit();
    }

    public struct Tuple<T1, T2>
    {
        public Tuple(T1 item1, T2 item2)
        {
            this.Item1 = item1;
            this.Item2 = item2;
        }

        public T1 Item1 { get; private set; }
        public T2 Item2 { get; private set; }
    }

    public struct Tuple<T1, T2, T3>
    {
        public Tuple(T1 item1, T2 item2, T3 item3)
        {
            this.Item1 = item1;
            this.Item2 = item2;
            this.Item3 = item3;
        }

        public T1 Item1 { get; private set; }
        public T2 Item2 { get; private set; }
        public T3 Item3 { get; private set; }
    }

    public static class Disposable
    {
        /// <summary>
        /// Internal here, while UniRx exposes Disposable.Empty as public. Its Dispose does nothing,
        /// because it holds no action.
        /// </summary>
        internal static readonly IDisposable Empty = new AnonymousDisposable(null);

        /// <summary>Runs the action on the first Dispose only.</summary>
        public static IDisposable Create(Action dispose) { return new AnonymousDisposable(dispose); }
    }

    internal sealed class AnonymousDisposable : IDisposable
    {
        private Action dispose;

        public AnonymousDisposable(Action dispose) { this.dispose = dispose; }

        public void Dispose()
        {
            var action = this.dispose;
            this.dispose = null;
            if (action != null) action();
        }
    }

    /// <summary>Holds one disposable at a time: setting a new one disposes the old one, and
    /// anything set after Dispose is disposed at once.</summary>
    internal sealed class SerialDisposable : IDisposable
    {
        /// <summary>
        /// No lock guards these fields, unlike UniRx's SerialDisposable, which sets and disposes
        /// under a gate.
        /// </summary>
        private IDisposable current;
        private bool disposed;

        public IDisposable Current
        {
            set
            {
                if (this.disposed)
                {
                    if (value != null) value.Dispose();
                    return;
                }
                var old = this.current;
                this.current = value;
                if (old != null) old.Dispose();
            }
        }

        public void Dispose()
        {
            if (this.disposed) return;
            this.disposed = true;
            var old = this.current;
            this.current = null;
            if (old != null) old.Dispose();
        }
    }

    /// <summary>Disposes everything added to it; what is added after Dispose is disposed at once.</summary>
    internal sealed class DisposableList : IDisposable
    {
        private readonly List<IDisposable> items = new List<IDisposable>();
        private bool disposed;

        public void Add(IDisposable item)
        {
            if (this.disposed) item.Dispose(); else this.items.Add(item);
        }

        public void Dispose()
        {
            if (this.disposed) return;
            this.disposed = true;
            var all = this.items.ToArray();
            this.items.Clear();
            foreach (var item in all) item.Dispose();
        }
    }

    internal static class Observer
    {
        public static IObserver<T> Create<T>(Action<T> onNext, Action<Exception> onError, Action onCompleted)
        {
            return new AnonymousObserver<T>(onNext, onError, onCompleted);
        }
    }

    /// <summary>An observer made of delegates that ignores anything after OnError or OnCompleted.</summary>
    internal sealed class AnonymousObserver<T> : IObserver<T>
    {
        private readonly Action<T> onNext;
        private readonly Action<Exception> onError;
        private readonly Action onCompleted;
        private bool stopped;

        public AnonymousObserver(Action<T> onNext, Action<Exception> onError, Action onCompleted)
        {
            this.onNext = onNext;
            this.onError = onError;
            this.onCompleted = onCompleted;
        }

        public void OnNext(T value)
        {
            if (!this.stopped) this.onNext(value);
        }

        public void OnError(Exception error)
        {
            if (this.stopped) return;
            this.stopped = true;
            this.onError(error);
        }

        public void OnCompleted()
        {
            if (this.stopped) return;
            this.stopped = true;
            this.onCompleted();
        }
    }

    /// <summary>What Observable.Create builds: each subscriber gets an observer that stops after
    /// OnError or OnCompleted and then disposes the subscription, even one still being made.</summary>
    internal sealed class AnonymousObservable<T> : IObservable<T>
    {
        private readonly Func<IObserver<T>, IDisposable> subscribe;

        public AnonymousObservable(Func<IObserver<T>, IDisposable> subscribe) { this.subscribe = subscribe; }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            var sink = new AutoDetachObserver<T>(observer);
            sink.Upstream = this.subscribe(sink);
            return sink;
        }
    }

    internal sealed class AutoDetachObserver<T> : IObserver<T>, IDisposable
    {
        private readonly IObserver<T> observer;
        private readonly SerialDisposable upstream = new SerialDisposable();
        private bool stopped;

        public AutoDetachObserver(IObserver<T> observer) { this.observer = observer; }

        public IDisposable Upstream { set { this.upstream.Current = value; } }

        public void OnNext(T value)
        {
            if (!this.stopped) this.observer.OnNext(value);
        }

        public void OnError(Exception error)
        {
            if (this.stopped) return;
            this.stopped = true;
            try { this.observer.OnError(error); } finally { this.upstream.Dispose(); }
        }

        public void OnCompleted()
        {
            if (this.stopped) return;
            this.stopped = true;
            try { this.observer.OnCompleted(); } finally { this.upstream.Dispose(); }
        }

        public void Dispose()
        {
            this.stopped = true;
            this.upstream.Dispose();
        }
    }
}
