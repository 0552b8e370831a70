// Replacement for UniRx (not its code): Subject, AsyncSubject and ReactiveProperty.
using System;
using System.Collections.Generic;

namespace UniRx
{
    /// <summary>Passes each call on to its current subscribers. A subscriber that comes after
    /// OnError or OnCompleted gets that end at once; a disposed subject throws.</summary>
    public sealed class Subject<T> : IObserver<T>, IObservable<T>, IDisposable
    {
        private readonly List<IObserver<T>> observers = new List<IObserver<T>>();
        private Exception error;
        private bool disposed;

        internal bool IsStopped { get; private set; }

        public void OnNext(T value)
        {
            this.ThrowIfDisposed();
            if (this.IsStopped) return;
            foreach (var observer in this.observers.ToArray()) observer.OnNext(value);
        }

        public void OnError(Exception error)
        {
            this.ThrowIfDisposed();
            if (this.IsStopped) return;
            this.IsStopped = true;
            this.error = error;
            foreach (var observer in this.TakeObservers()) observer.OnError(error);
        }

        public void OnCompleted()
        {
            this.ThrowIfDisposed();
            if (this.IsStopped) return;
            this.IsStopped = true;
            foreach (var observer in this.TakeObservers()) observer.OnCompleted();
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            this.ThrowIfDisposed();
            if (this.IsStopped)
            {
                if (this.error != null) observer.OnError(this.error); else observer.OnCompleted();
                return Disposable.Empty;
            }
            this.observers.Add(observer);
            return Disposable.Create(() => this.observers.Remove(observer));
        }

        public void Dispose()
        {
            this.disposed = true;
            this.observers.Clear();
        }

        private IObserver<T>[] TakeObservers()
        {
            var all = this.observers.ToArray();
            this.observers.Clear();
            return all;
        }

        private void ThrowIfDisposed()
        {
            if (this.disposed) throw new ObjectDisposedException("Subject");
        }
    }

    /// <summary>Keeps the last value and gives it, then OnCompleted, to every subscriber once the
    /// subject completes, including later ones.</summary>
    public sealed class AsyncSubject<T> : IObserver<T>, IObservable<T>, IDisposable
    {
        private readonly Subject<T> inner = new Subject<T>();
        private bool hasValue;
        private T lastValue;
        private bool completed;

        public void OnNext(T value)
        {
            if (this.inner.IsStopped) return;
            this.hasValue = true;
            this.lastValue = value;
        }

        public void OnError(Exception error) { this.inner.OnError(error); }

        public void OnCompleted()
        {
            if (this.inner.IsStopped) return;
            this.completed = true;
            if (this.hasValue) this.inner.OnNext(this.lastValue);
            this.inner.OnCompleted();
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            if (this.completed && this.hasValue) observer.OnNext(this.lastValue);
            return this.inner.Subscribe(observer);
        }

        public void Dispose() { this.inner.Dispose(); }
    }

    public interface IReadOnlyReactiveProperty<T> : IObservable<T>
    {
        T Value { get; }
    }

    public interface IReactiveProperty<T> : IReadOnlyReactiveProperty<T>
    {
        new T Value { get; set; }
    }

    /// <summary>A value that subscribers get at once and then on each change (setting an equal
    /// value does nothing). Dispose completes the subscribers.</summary>
    public class ReactiveProperty<T> : IReactiveProperty<T>, IDisposable
    {
        private static readonly IEqualityComparer<T> Comparer = EqualityComparer<T>.Default;
        private readonly Subject<T> changes = new Subject<T>();
        private T value;

        public ReactiveProperty(T initialValue) { this.value = initialValue; }

        public T Value
        {
            get { return this.value; }
            set
            {
                // Change checks always use the default equality comparer here; UniRx's
                // ReactiveProperty also lets a subclass supply its own comparer and offers
                // SetValueAndForceNotify, and this stub has neither.
                if (Comparer.Equals(this.value, value)) return;
                this.value = value;
                this.changes.OnNext(value);
            }
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            var subscription = this.changes.Subscribe(observer);
            if (!this.changes.IsStopped) observer.OnNext(this.value);
            return subscription;
        }

        public void Dispose() { this.changes.OnCompleted(); }
    }

    public static class ReactivePropertyExtensions
    {
        /// <summary>The property's changes without the current value that subscribing gives.</summary>
        public static IObservable<T> SkipLatestValueOnSubscribe<T>(this IReadOnlyReactiveProperty<T> source)
        {
            return Observable.Create<T>(observer =>
            {
                bool skipped = false;
                return source.Subscribe(Observer.Create<T>(x =>
                {
                    if (skipped) observer.OnNext(x); else skipped = true;
                }, observer.OnError, observer.OnCompleted));
            });
        }
    }
}
