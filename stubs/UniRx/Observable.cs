// Replacement for UniRx (not its code): the Observable factories, operators and Subscribe
// overloads that the game calls, with Rx semantics: an error ends the stream and goes downstream,
// OnCompleted follows the last value, and a stream that has ended lets go of its subscriptions.
using System;
using System.Collections.Generic;

namespace UniRx
{
    public static partial class Observable
    {
        public static IObservable<T> Create<T>(Func<IObserver<T>, IDisposable> subscribe)
        {
            return new AnonymousObservable<T>(subscribe);
        }

        public static IObservable<T> Return<T>(T value)
        {
            return Create<T>(observer =>
            {
                observer.OnNext(value);
                observer.OnCompleted();
                return Disposable.Empty;
            });
        }

        public static IObservable<Unit> ReturnUnit() { return Return(Unit.Default); }

        public static IObservable<T> Empty<T>()
        {
            return Create<T>(observer =>
            {
                observer.OnCompleted();
                return Disposable.Empty;
            });
        }

        /// <summary>The values of all sources as they come; completes when all have completed.</summary>
        public static IObservable<T> Merge<T>(this IEnumerable<IObservable<T>> sources)
        {
            // Nothing locks active or the calls to observer, unlike UniRx's Merge, which
            // serialises them through a gate. Sources calling back on different threads are
            // therefore not serialised here.
            return Create<T>(observer =>
            {
                var subscriptions = new DisposableList();
                int active = 1;
                Action completed = () =>
                {
                    if (--active == 0) observer.OnCompleted();
                };
                foreach (var source in sources)
                {
                    active++;
                    subscriptions.Add(source.Subscribe(Observer.Create<T>(observer.OnNext, observer.OnError, completed)));
                }
                completed();
                return subscriptions;
            });
        }

        public static IObservable<T> Merge<T>(params IObservable<T>[] sources)
        {
            return Merge((IEnumerable<IObservable<T>>)sources);
        }

        /// <summary>Each source in turn, the next one subscribed when the one before completes.</summary>
        public static IObservable<T> Concat<T>(params IObservable<T>[] sources)
        {
            return Create<T>(observer =>
            {
                var current = new SerialDisposable();
                int index = 0;
                Action next = null;
                next = () =>
                {
                    if (index == sources.Length)
                    {
                        observer.OnCompleted();
                        return;
                    }
                    SubscribeInto(current, sources[index++], Observer.Create<T>(observer.OnNext, observer.OnError, next));
                };
                next();
                return current;
            });
        }

        /// <summary>One Unit once every source has completed.</summary>
        public static IObservable<Unit> WhenAll(params IObservable<Unit>[] sources)
        {
            return Create<Unit>(observer =>
            {
                var subscriptions = new DisposableList();
                int active = sources.Length + 1;
                Action completed = () =>
                {
                    if (--active > 0) return;
                    observer.OnNext(Unit.Default);
                    observer.OnCompleted();
                };
                foreach (var source in sources)
                {
                    subscriptions.Add(source.Subscribe(Observer.Create<Unit>(_ => { }, observer.OnError, completed)));
                }
                completed();
                return subscriptions;
            });
        }

        public static IObservable<TResult> Select<T, TResult>(this IObservable<T> source, Func<T, TResult> selector)
        {
            return Create<TResult>(observer => source.Subscribe(Observer.Create<T>(x =>
            {
                TResult result;
                try { result = selector(x); } catch (Exception e) { observer.OnError(e); return; }
                observer.OnNext(result);
            }, observer.OnError, observer.OnCompleted)));
        }

        public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate)
        {
            return Create<T>(observer => source.Subscribe(Observer.Create<T>(x =>
            {
                bool pass;
                try { pass = predicate(x); } catch (Exception e) { observer.OnError(e); return; }
                if (pass) observer.OnNext(x);
            }, observer.OnError, observer.OnCompleted)));
        }

        public static IObservable<T> Do<T>(this IObservable<T> source, Action<T> onNext)
        {
            return source.Do(onNext, e => { });
        }

        /// <summary>Runs the actions as values and errors pass; an error still goes on downstream.</summary>
        public static IObservable<T> Do<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError)
        {
            return Create<T>(observer => source.Subscribe(Observer.Create<T>(x =>
            {
                try { onNext(x); } catch (Exception e) { observer.OnError(e); return; }
                observer.OnNext(x);
            }, e =>
            {
                try { onError(e); } catch (Exception inner) { observer.OnError(inner); return; }
                observer.OnError(e);
            }, observer.OnCompleted)));
        }

        public static IObservable<T> DoOnError<T>(this IObservable<T> source, Action<Exception> onError)
        {
            return source.Do(x => { }, onError);
        }

        /// <summary>One subscription to the source, made by the first subscriber and dropped when the
        /// last one leaves (Publish().RefCount()).</summary>
        public static IObservable<T> Share<T>(this IObservable<T> source)
        {
            var connectable = new ConnectableObservable<T>(source);
            int count = 0;
            IDisposable connection = null;
            return Create<T>(observer =>
            {
                var subscription = connectable.Subscribe(observer);
                if (++count == 1) connection = connectable.Connect();
                return Disposable.Create(() =>
                {
                    subscription.Dispose();
                    if (--count == 0) connection.Dispose();
                });
            });
        }

        public static IConnectableObservable<T> Publish<T>(this IObservable<T> source)
        {
            return new ConnectableObservable<T>(source);
        }

        public static IObservable<Unit> AsUnitObservable<T>(this IObservable<T> source)
        {
            return source.Select(x => Unit.Default);
        }

        /// <summary>One Unit when the source completes; its values are ignored.</summary>
        public static IObservable<Unit> AsSingleUnitObservable<T>(this IObservable<T> source)
        {
            return Create<Unit>(observer => source.Subscribe(Observer.Create<T>(x => { }, observer.OnError, () =>
            {
                observer.OnNext(Unit.Default);
                observer.OnCompleted();
            })));
        }

        public static IObservable<T> Take<T>(this IObservable<T> source, int count)
        {
            return Create<T>(observer =>
            {
                int left = count;
                if (left <= 0)
                {
                    observer.OnCompleted();
                    return Disposable.Empty;
                }
                return source.Subscribe(Observer.Create<T>(x =>
                {
                    if (left <= 0) return;
                    left--;
                    observer.OnNext(x);
                    if (left == 0) observer.OnCompleted();
                }, observer.OnError, observer.OnCompleted));
            });
        }

        public static IObservable<T> TakeWhile<T>(this IObservable<T> source, Func<T, bool> predicate)
        {
            return Create<T>(observer => source.Subscribe(Observer.Create<T>(x =>
            {
                bool pass;
                try { pass = predicate(x); } catch (Exception e) { observer.OnError(e); return; }
                if (pass) observer.OnNext(x); else observer.OnCompleted();
            }, observer.OnError, observer.OnCompleted)));
        }

        /// <summary>The source's values until the other stream gives a value, then OnCompleted.</summary>
        public static IObservable<T> TakeUntil<T, TOther>(this IObservable<T> source, IObservable<TOther> other)
        {
            return Create<T>(observer =>
            {
                var subscriptions = new DisposableList();
                subscriptions.Add(other.Subscribe(Observer.Create<TOther>(x => observer.OnCompleted(), observer.OnError, () => { })));
                subscriptions.Add(source.Subscribe(observer));
                return subscriptions;
            });
        }

        public static IObservable<T> SkipWhile<T>(this IObservable<T> source, Func<T, bool> predicate)
        {
            return Create<T>(observer =>
            {
                bool skipping = true;
                return source.Subscribe(Observer.Create<T>(x =>
                {
                    if (skipping)
                    {
                        try { skipping = predicate(x); } catch (Exception e) { observer.OnError(e); return; }
                    }
                    if (!skipping) observer.OnNext(x);
                }, observer.OnError, observer.OnCompleted));
            });
        }

        /// <summary>The first value; an error if the source completes without one.</summary>
        public static IObservable<T> First<T>(this IObservable<T> source)
        {
            return Create<T>(observer => source.Subscribe(Observer.Create<T>(x =>
            {
                observer.OnNext(x);
                observer.OnCompleted();
            }, observer.OnError, () => observer.OnError(new InvalidOperationException("sequence is empty")))));
        }

        /// <summary>At completion the only value, or default when there was none; an error on a second value.</summary>
        public static IObservable<T> SingleOrDefault<T>(this IObservable<T> source)
        {
            return Create<T>(observer =>
            {
                bool seen = false;
                T value = default(T);
                return source.Subscribe(Observer.Create<T>(x =>
                {
                    if (seen)
                    {
                        observer.OnError(new InvalidOperationException("sequence contains more than one element"));
                        return;
                    }
                    seen = true;
                    value = x;
                }, observer.OnError, () =>
                {
                    observer.OnNext(value);
                    observer.OnCompleted();
                }));
            });
        }

        /// <summary>The values of the stream that the selector makes for each value, merged; completes
        /// when the source and every such stream have completed.</summary>
        public static IObservable<TResult> SelectMany<T, TResult>(this IObservable<T> source, Func<T, IObservable<TResult>> selector)
        {
            return Create<TResult>(observer =>
            {
                // As in Merge, active and subscriptions are changed without the lock that UniRx's
                // SelectMany takes.
                var subscriptions = new DisposableList();
                int active = 1;
                Action completed = () =>
                {
                    if (--active == 0) observer.OnCompleted();
                };
                subscriptions.Add(source.Subscribe(Observer.Create<T>(x =>
                {
                    IObservable<TResult> inner;
                    try { inner = selector(x); } catch (Exception e) { observer.OnError(e); return; }
                    active++;
                    subscriptions.Add(inner.Subscribe(Observer.Create<TResult>(observer.OnNext, observer.OnError, completed)));
                }, observer.OnError, completed)));
                return subscriptions;
            });
        }

        /// <summary>After the source completes, the stream that the selector makes from its last
        /// value; a source that completes without a value completes this one.</summary>
        public static IObservable<TResult> ContinueWith<T, TResult>(this IObservable<T> source, Func<T, IObservable<TResult>> selector)
        {
            return Create<TResult>(observer =>
            {
                var current = new SerialDisposable();
                bool seen = false;
                T last = default(T);
                SubscribeInto(current, source, Observer.Create<T>(x =>
                {
                    seen = true;
                    last = x;
                }, observer.OnError, () =>
                {
                    if (!seen)
                    {
                        observer.OnCompleted();
                        return;
                    }
                    IObservable<TResult> next;
                    try { next = selector(last); } catch (Exception e) { observer.OnError(e); return; }
                    SubscribeInto(current, next, observer);
                }));
                return current;
            });
        }

        /// <summary>On an error of type TException, runs the handler and subscribes to the source
        /// again; other errors end the stream.</summary>
        public static IObservable<T> OnErrorRetry<T, TException>(this IObservable<T> source, Action<TException> onError)
            where TException : Exception
        {
            return Create<T>(observer =>
            {
                var current = new SerialDisposable();
                Action subscribe = null;
                subscribe = () => SubscribeInto(current, source, Observer.Create<T>(observer.OnNext, e =>
                {
                    var expected = e as TException;
                    if (expected == null)
                    {
                        observer.OnError(e);
                        return;
                    }
                    try { onError(expected); } catch (Exception inner) { observer.OnError(inner); return; }
                    subscribe();
                }, observer.OnCompleted));
                subscribe();
                return current;
            });
        }

        /// <summary>On an error of the given type, goes on with the handler's stream instead.</summary>
        public static IObservable<T> Catch<T, TException>(this IObservable<T> source, Func<TException, IObservable<T>> handler)
            where TException : Exception
        {
            return Create<T>(observer =>
            {
                var subscription = new SerialDisposable();
                subscription.Current = source.Subscribe(Observer.Create<T>(observer.OnNext, e =>
                {
                    var handled = e as TException;
                    if (handled == null)
                    {
                        observer.OnError(e);
                        return;
                    }
                    IObservable<T> next;
                    try { next = handler(handled); } catch (Exception inner) { observer.OnError(inner); return; }
                    subscription.Current = next.Subscribe(observer);
                }, observer.OnCompleted));
                return subscription;
            });
        }

        /// <summary>Runs the action once the stream ends, by error, completion or disposal.</summary>
        public static IObservable<T> Finally<T>(this IObservable<T> source, Action finallyAction)
        {
            return Create<T>(observer =>
            {
                bool done = false;
                Action once = () =>
                {
                    if (done) return;
                    done = true;
                    finallyAction();
                };
                var subscription = source.Subscribe(Observer.Create<T>(observer.OnNext,
                    e => { try { observer.OnError(e); } finally { once(); } },
                    () => { try { observer.OnCompleted(); } finally { once(); } }));
                return Disposable.Create(() =>
                {
                    subscription.Dispose();
                    once();
                });
            });
        }

        public static IObservable<TAccumulate> Scan<T, TAccumulate>(this IObservable<T> source, TAccumulate seed, Func<TAccumulate, T, TAccumulate> accumulator)
        {
            return Create<TAccumulate>(observer =>
            {
                var sum = seed;
                return source.Subscribe(Observer.Create<T>(x =>
                {
                    try { sum = accumulator(sum, x); } catch (Exception e) { observer.OnError(e); return; }
                    observer.OnNext(sum);
                }, observer.OnError, observer.OnCompleted));
            });
        }

        /// <summary>The accumulated value, once, when the source completes.</summary>
        public static IObservable<TAccumulate> Aggregate<T, TAccumulate>(this IObservable<T> source, TAccumulate seed, Func<TAccumulate, T, TAccumulate> accumulator)
        {
            return Create<TAccumulate>(observer =>
            {
                var sum = seed;
                return source.Subscribe(Observer.Create<T>(x =>
                {
                    try { sum = accumulator(sum, x); } catch (Exception e) { observer.OnError(e); }
                }, observer.OnError, () =>
                {
                    observer.OnNext(sum);
                    observer.OnCompleted();
                }));
            });
        }

        /// <summary>All values in a list, given when the source completes.</summary>
        public static IObservable<IList<T>> ToList<T>(this IObservable<T> source)
        {
            return Create<IList<T>>(observer =>
            {
                var list = new List<T>();
                return source.Subscribe(Observer.Create<T>(list.Add, observer.OnError, () =>
                {
                    observer.OnNext(list);
                    observer.OnCompleted();
                }));
            });
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source)
        {
            return source.Subscribe(Observer.Create<T>(x => { }, Throw, () => { }));
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
        {
            return source.Subscribe(Observer.Create(onNext, Throw, () => { }));
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError)
        {
            return source.Subscribe(Observer.Create(onNext, onError, () => { }));
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action onCompleted)
        {
            return source.Subscribe(Observer.Create(onNext, Throw, onCompleted));
        }

        // An error that no subscriber handles is thrown where it was raised.
        private static void Throw(Exception error)
        {
            throw error;
        }

        // Subscribes through a slot of its own that replaces the previous one, so a source that
        // completes during Subscribe and makes the next subscription is not undone by this one.
        private static void SubscribeInto<T>(SerialDisposable current, IObservable<T> source, IObserver<T> observer)
        {
            var slot = new SerialDisposable();
            current.Current = slot;
            slot.Current = source.Subscribe(observer);
        }
    }

    /// <summary>What Publish gives: subscribers share a subject, which Connect subscribes to the
    /// source (once until the connection is disposed).</summary>
    internal sealed class ConnectableObservable<T> : IConnectableObservable<T>
    {
        private readonly IObservable<T> source;
        private readonly Subject<T> subject = new Subject<T>();
        private IDisposable connection;

        public ConnectableObservable(IObservable<T> source) { this.source = source; }

        public IDisposable Connect()
        {
            if (this.connection == null)
            {
                var slot = new SerialDisposable();
                IDisposable created = null;
                created = Disposable.Create(() =>
                {
                    slot.Dispose();
                    if (this.connection == created) this.connection = null;
                });
                this.connection = created;
                // A subject that has ended would take nothing more from the source.
                if (!this.subject.IsStopped) slot.Current = this.source.Subscribe(this.subject);
            }
            return this.connection;
        }

        public IDisposable Subscribe(IObserver<T> observer) { return this.subject.Subscribe(observer); }
    }
}
