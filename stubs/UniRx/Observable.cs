// Stand-in for UniRx's Observable: factories, timers and the operators the code calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace UniRx
{
    internal sealed class AnonymousObservable<T> : IObservable<T>
    {
        readonly Func<IObserver<T>, IDisposable> subscribe;
        public AnonymousObservable(Func<IObserver<T>, IDisposable> subscribe) { this.subscribe = subscribe; }

        // Messages after a terminal one are dropped, and termination releases the subscription.
        public IDisposable Subscribe(IObserver<T> observer)
        {
            var handle = new SingleAssignmentDisposable();
            var safe = new AnonymousObserver<T>(observer.OnNext,
                ex => { try { observer.OnError(ex); } finally { handle.Dispose(); } },
                () => { try { observer.OnCompleted(); } finally { handle.Dispose(); } });
            handle.Disposable = subscribe(safe);
            return handle;
        }
    }

    public static partial class Observable
    {
        // ---- factories
        public static IObservable<T> Create<T>(Func<IObserver<T>, IDisposable> subscribe) => new AnonymousObservable<T>(subscribe);
        public static IObservable<T> CreateWithState<T, TState>(TState state, Func<TState, IObserver<T>, IDisposable> subscribe) =>
            new AnonymousObservable<T>(o => subscribe(state, o));
        public static IObservable<T> Return<T>(T value) => Create<T>(o => { o.OnNext(value); o.OnCompleted(); return Disposable.Empty; });
        public static IObservable<T> Empty<T>() => Create<T>(o => { o.OnCompleted(); return Disposable.Empty; });
        public static IObservable<T> Never<T>() => Create<T>(o => Disposable.Empty);
        public static IObservable<T> Throw<T>(Exception error) => Create<T>(o => { o.OnError(error); return Disposable.Empty; });
        public static IObservable<T> Defer<T>(Func<IObservable<T>> factory) => Create<T>(o =>
        {
            IObservable<T> source;
            try { source = factory(); }
            catch (Exception ex) { o.OnError(ex); return Disposable.Empty; }
            return source.Subscribe(o);
        });
        public static IObservable<int> Range(int start, int count) => Enumerable.Range(start, count).ToObservable();
        public static IObservable<T> Start<T>(Func<T> function) => Start(function, Scheduler.ThreadPool);
        public static IObservable<T> Start<T>(Func<T> function, IScheduler scheduler)
        {
            var subject = new AsyncSubject<T>();
            scheduler.Schedule(() =>
            {
                T result;
                try { result = function(); }
                catch (Exception ex) { subject.OnError(ex); return; }
                subject.OnNext(result); subject.OnCompleted();
            });
            return subject;
        }
        public static IObservable<Unit> Start(Action action) => Start(() => { action(); return Unit.Default; });

        public static IObservable<T> ToObservable<T>(this IEnumerable<T> source) => Create<T>(o =>
        {
            try { foreach (var item in source) o.OnNext(item); }
            catch (Exception ex) { o.OnError(ex); return Disposable.Empty; }
            o.OnCompleted();
            return Disposable.Empty;
        });

        // ---- time
        public static IObservable<long> Timer(TimeSpan dueTime) => Timer(dueTime, Scheduler.MainThread);
        public static IObservable<long> Timer(TimeSpan dueTime, IScheduler scheduler) =>
            Create<long>(o => scheduler.Schedule(dueTime, () => { o.OnNext(0); o.OnCompleted(); }));
        public static IObservable<long> Timer(TimeSpan dueTime, TimeSpan period) => Timer(dueTime, period, Scheduler.MainThread);
        public static IObservable<long> Timer(TimeSpan dueTime, TimeSpan period, IScheduler scheduler) => Create<long>(o =>
        {
            var serial = new SerialDisposable();
            long count = 0;
            void Tick()
            {
                o.OnNext(count++);
                if (!serial.IsDisposed) serial.Disposable = scheduler.Schedule(period, Tick);
            }
            serial.Disposable = scheduler.Schedule(dueTime, Tick);
            return serial;
        });
        public static IObservable<long> Interval(TimeSpan period) => Timer(period, period, Scheduler.MainThread);
        public static IObservable<long> Interval(TimeSpan period, IScheduler scheduler) => Timer(period, period, scheduler);

        public static IObservable<T> Delay<T>(this IObservable<T> source, TimeSpan dueTime) => Delay(source, dueTime, Scheduler.MainThread);
        public static IObservable<T> Delay<T>(this IObservable<T> source, TimeSpan dueTime, IScheduler scheduler) => Create<T>(o =>
        {
            var d = new CompositeDisposable();
            d.Add(source.Subscribe(
                x => d.Add(scheduler.Schedule(dueTime, () => o.OnNext(x))),
                o.OnError,
                () => d.Add(scheduler.Schedule(dueTime, o.OnCompleted))));
            return d;
        });

        public static IObservable<T> Timeout<T>(this IObservable<T> source, TimeSpan dueTime) => Timeout(source, dueTime, Scheduler.MainThread);
        public static IObservable<T> Timeout<T>(this IObservable<T> source, TimeSpan dueTime, IScheduler scheduler) => Create<T>(o =>
        {
            var gate = new object();
            long id = 0;
            bool done = false;
            var timer = new SerialDisposable();
            void Arm()
            {
                var my = id;
                timer.Disposable = scheduler.Schedule(dueTime, () =>
                {
                    lock (gate) { if (done || my != id) return; done = true; }
                    o.OnError(new TimeoutException());
                });
            }
            Arm();
            var subscription = source.Subscribe(
                x => { lock (gate) { if (done) return; id++; } o.OnNext(x); Arm(); },
                ex => { lock (gate) { if (done) return; done = true; } timer.Dispose(); o.OnError(ex); },
                () => { lock (gate) { if (done) return; done = true; } timer.Dispose(); o.OnCompleted(); });
            return new CompositeDisposable(subscription, timer);
        });

        public static IObservable<TimeInterval<T>> TimeInterval<T>(this IObservable<T> source) => Create<TimeInterval<T>>(o =>
        {
            var last = DateTimeOffset.UtcNow;
            return source.Subscribe(x =>
            {
                var now = DateTimeOffset.UtcNow;
                var span = now - last;
                last = now;
                o.OnNext(new TimeInterval<T>(x, span));
            }, o.OnError, o.OnCompleted);
        });

        // ---- transforms and filters
        public static IObservable<TR> Select<T, TR>(this IObservable<T> source, Func<T, TR> selector) => Create<TR>(o =>
            source.Subscribe(x =>
            {
                TR v;
                try { v = selector(x); } catch (Exception ex) { o.OnError(ex); return; }
                o.OnNext(v);
            }, o.OnError, o.OnCompleted));
        public static IObservable<TR> Select<T, TR>(this IObservable<T> source, Func<T, int, TR> selector)
        {
            return Defer(() => { int i = 0; return source.Select(x => selector(x, i++)); });
        }

        public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate) => Create<T>(o =>
            source.Subscribe(x =>
            {
                bool pass;
                try { pass = predicate(x); } catch (Exception ex) { o.OnError(ex); return; }
                if (pass) o.OnNext(x);
            }, o.OnError, o.OnCompleted));

        public static IObservable<TR> SelectMany<T, TR>(this IObservable<T> source, Func<T, IObservable<TR>> selector) =>
            source.Select(selector).Merge();
        public static IObservable<TR> SelectMany<T, TR>(this IObservable<T> source, IObservable<TR> other) => source.SelectMany(_ => other);
        public static IObservable<TR> SelectMany<T, TC, TR>(this IObservable<T> source, Func<T, IObservable<TC>> selector, Func<T, TC, TR> resultSelector) =>
            source.SelectMany(x => selector(x).Select(c => resultSelector(x, c)));
        public static IObservable<TR> SelectMany<T, TR>(this IObservable<T> source, Func<T, IEnumerable<TR>> selector) =>
            source.SelectMany(x => selector(x).ToObservable());

        /// <summary>
        /// An empty source here still calls the selector, with default(T), because LastOrDefault
        /// stands in for the last value. UniRx's ContinueWith instead completes without calling the
        /// selector when the source sent nothing.
        /// </summary>
        public static IObservable<TR> ContinueWith<T, TR>(this IObservable<T> source, Func<T, IObservable<TR>> selector) =>
            source.LastOrDefault().SelectMany(selector);
        public static IObservable<TR> ContinueWith<T, TR>(this IObservable<T> source, IObservable<TR> other) => source.ContinueWith(_ => other);

        public static IObservable<T> Merge<T>(this IObservable<IObservable<T>> sources) => Create<T>(o =>
        {
            var gate = new object();
            var group = new CompositeDisposable();
            int active = 1;
            void Done() { if (Interlocked.Decrement(ref active) == 0) o.OnCompleted(); }
            group.Add(sources.Subscribe(inner =>
            {
                Interlocked.Increment(ref active);
                var s = new SingleAssignmentDisposable();
                group.Add(s);
                s.Disposable = inner.Subscribe(x => { lock (gate) o.OnNext(x); }, o.OnError, () => { group.Remove(s); Done(); });
            }, o.OnError, Done));
            return group;
        });
        public static IObservable<T> Merge<T>(this IEnumerable<IObservable<T>> sources) => sources.ToObservable().Merge();
        public static IObservable<T> Merge<T>(params IObservable<T>[] sources) => sources.ToObservable().Merge();
        public static IObservable<T> Merge<T>(this IObservable<T> first, params IObservable<T>[] seconds) =>
            new[] { first }.Concat(seconds).ToObservable().Merge();

        public static IObservable<T> Concat<T>(this IEnumerable<IObservable<T>> sources) => Create<T>(o =>
        {
            var e = sources.GetEnumerator();
            var serial = new SerialDisposable();
            void Next()
            {
                if (serial.IsDisposed) return;
                bool has;
                try { has = e.MoveNext(); } catch (Exception ex) { o.OnError(ex); return; }
                if (!has) { o.OnCompleted(); return; }
                serial.Disposable = e.Current.Subscribe(o.OnNext, o.OnError, Next);
            }
            Next();
            return serial;
        });
        public static IObservable<T> Concat<T>(params IObservable<T>[] sources) => sources.Concat();
        public static IObservable<T> Concat<T>(this IObservable<T> first, params IObservable<T>[] seconds) =>
            new[] { first }.Concat(seconds).Concat();

        public static IObservable<T[]> WhenAll<T>(params IObservable<T>[] sources) => WhenAll((IEnumerable<IObservable<T>>)sources);
        public static IObservable<T[]> WhenAll<T>(this IEnumerable<IObservable<T>> sources) => Create<T[]>(o =>
        {
            var list = sources.ToArray();
            if (list.Length == 0) { o.OnNext(new T[0]); o.OnCompleted(); return Disposable.Empty; }
            var values = new T[list.Length];
            int remaining = list.Length;
            var group = new CompositeDisposable();
            for (int i = 0; i < list.Length; i++)
            {
                int index = i;
                group.Add(list[i].LastOrDefault().Subscribe(x => values[index] = x, o.OnError, () =>
                {
                    if (Interlocked.Decrement(ref remaining) == 0) { o.OnNext(values); o.OnCompleted(); }
                }));
            }
            return group;
        });
        // Emits the sources' values once every source has sent a new one since the last emission.
        public static IObservable<IList<T>> ZipLatest<T>(this IEnumerable<IObservable<T>> sources) => Create<IList<T>>(o =>
        {
            var list = sources.ToArray();
            var values = new T[list.Length];
            var fresh = new bool[list.Length];
            var gate = new object();
            int done = 0;
            var group = new CompositeDisposable();
            for (int i = 0; i < list.Length; i++)
            {
                int index = i;
                group.Add(list[i].Subscribe(x =>
                {
                    T[] ready = null;
                    lock (gate)
                    {
                        values[index] = x;
                        fresh[index] = true;
                        if (fresh.All(f => f)) { ready = (T[])values.Clone(); Array.Clear(fresh, 0, fresh.Length); }
                    }
                    if (ready != null) o.OnNext(ready);
                }, o.OnError, () => { if (Interlocked.Increment(ref done) == list.Length) o.OnCompleted(); }));
            }
            return group;
        });
        public static IObservable<Unit> WhenAll(params IObservable<Unit>[] sources) => WhenAll((IEnumerable<IObservable<Unit>>)sources).Select(_ => Unit.Default);
        public static IObservable<Unit> WhenAll(this IEnumerable<IObservable<Unit>> sources) => WhenAll<Unit>(sources).Select(_ => Unit.Default);

        public static IObservable<T> Take<T>(this IObservable<T> source, int count) => count <= 0 ? Empty<T>() : Create<T>(o =>
        {
            int left = count;
            return source.Subscribe(x =>
            {
                if (left <= 0) return;
                left--;
                o.OnNext(x);
                if (left == 0) o.OnCompleted();
            }, o.OnError, o.OnCompleted);
        });

        public static IObservable<T> TakeWhile<T>(this IObservable<T> source, Func<T, bool> predicate) => Create<T>(o =>
            source.Subscribe(x =>
            {
                bool go;
                try { go = predicate(x); } catch (Exception ex) { o.OnError(ex); return; }
                if (go) o.OnNext(x); else o.OnCompleted();
            }, o.OnError, o.OnCompleted));

        public static IObservable<T> TakeUntil<T, TOther>(this IObservable<T> source, IObservable<TOther> other) => Create<T>(o =>
        {
            var stop = other.Subscribe(_ => o.OnCompleted(), o.OnError, Stubs.Nop);
            return new CompositeDisposable(stop, source.Subscribe(o));
        });

        public static IObservable<T> TakeLast<T>(this IObservable<T> source, int count) => Create<T>(o =>
        {
            var queue = new Queue<T>();
            return source.Subscribe(x => { queue.Enqueue(x); if (queue.Count > count) queue.Dequeue(); }, o.OnError, () =>
            {
                foreach (var x in queue) o.OnNext(x);
                o.OnCompleted();
            });
        });

        public static IObservable<T> Skip<T>(this IObservable<T> source, int count) => Create<T>(o =>
        {
            int left = count;
            return source.Subscribe(x => { if (left > 0) left--; else o.OnNext(x); }, o.OnError, o.OnCompleted);
        });

        public static IObservable<T> SkipWhile<T>(this IObservable<T> source, Func<T, bool> predicate) => Create<T>(o =>
        {
            bool skipping = true;
            return source.Subscribe(x =>
            {
                if (skipping)
                {
                    try { skipping = predicate(x); } catch (Exception ex) { o.OnError(ex); return; }
                    if (skipping) return;
                }
                o.OnNext(x);
            }, o.OnError, o.OnCompleted);
        });

        public static IObservable<T> StartWith<T>(this IObservable<T> source, T value) => Concat(Return(value), source);

        public static IObservable<T> DistinctUntilChanged<T>(this IObservable<T> source) => Create<T>(o =>
        {
            bool has = false;
            T last = default;
            var cmp = EqualityComparer<T>.Default;
            return source.Subscribe(x =>
            {
                if (has && cmp.Equals(last, x)) return;
                has = true; last = x;
                o.OnNext(x);
            }, o.OnError, o.OnCompleted);
        });

        public static IObservable<T> Distinct<T>(this IObservable<T> source) => Create<T>(o =>
        {
            var seen = new HashSet<T>();
            return source.Subscribe(x => { if (seen.Add(x)) o.OnNext(x); }, o.OnError, o.OnCompleted);
        });

        public static IObservable<T> AsObservable<T>(this IObservable<T> source) => Create<T>(source.Subscribe);
        // An item that is not a TResult fails the sequence with InvalidCastException.
        public static IObservable<TResult> Cast<TSource, TResult>(this IObservable<TSource> source) => source.Select(x => (TResult)(object)x);

        public static IObservable<T> DefaultIfEmpty<T>(this IObservable<T> source) => DefaultIfEmpty(source, default);
        public static IObservable<T> DefaultIfEmpty<T>(this IObservable<T> source, T defaultValue) => Create<T>(o =>
        {
            bool any = false;
            return source.Subscribe(x => { any = true; o.OnNext(x); }, o.OnError, () => { if (!any) o.OnNext(defaultValue); o.OnCompleted(); });
        });

        public static IObservable<T> Aggregate<T>(this IObservable<T> source, Func<T, T, T> accumulator) => Create<T>(o =>
        {
            bool has = false;
            T acc = default;
            return source.Subscribe(x =>
            {
                try { acc = has ? accumulator(acc, x) : x; } catch (Exception ex) { o.OnError(ex); return; }
                has = true;
            }, o.OnError, () =>
            {
                if (!has) { o.OnError(new InvalidOperationException("Sequence contains no elements.")); return; }
                o.OnNext(acc); o.OnCompleted();
            });
        });
        public static IObservable<TAcc> Aggregate<T, TAcc>(this IObservable<T> source, TAcc seed, Func<TAcc, T, TAcc> accumulator) => Create<TAcc>(o =>
        {
            TAcc acc = seed;
            return source.Subscribe(x =>
            {
                try { acc = accumulator(acc, x); } catch (Exception ex) { o.OnError(ex); }
            }, o.OnError, () => { o.OnNext(acc); o.OnCompleted(); });
        });

        // ---- single results
        static IObservable<T> FirstCore<T>(IObservable<T> source, bool useDefault, Func<T, bool> predicate) => Create<T>(o =>
            source.Subscribe(x =>
            {
                bool match;
                try { match = predicate == null || predicate(x); } catch (Exception ex) { o.OnError(ex); return; }
                if (match) { o.OnNext(x); o.OnCompleted(); }
            }, o.OnError, () =>
            {
                if (useDefault) { o.OnNext(default); o.OnCompleted(); }
                else o.OnError(new InvalidOperationException("sequence is empty"));
            }));
        public static IObservable<T> First<T>(this IObservable<T> source) => FirstCore(source, false, null);
        public static IObservable<T> First<T>(this IObservable<T> source, Func<T, bool> predicate) => FirstCore(source, false, predicate);
        public static IObservable<T> FirstOrDefault<T>(this IObservable<T> source) => FirstCore(source, true, null);
        public static IObservable<T> FirstOrDefault<T>(this IObservable<T> source, Func<T, bool> predicate) => FirstCore(source, true, predicate);

        static IObservable<T> LastCore<T>(IObservable<T> source, bool useDefault) => Create<T>(o =>
        {
            bool has = false;
            T last = default;
            return source.Subscribe(x => { has = true; last = x; }, o.OnError, () =>
            {
                if (has || useDefault) { o.OnNext(last); o.OnCompleted(); }
                else o.OnError(new InvalidOperationException("sequence is empty"));
            });
        });
        public static IObservable<T> Last<T>(this IObservable<T> source) => LastCore(source, false);
        public static IObservable<T> LastOrDefault<T>(this IObservable<T> source) => LastCore(source, true);

        public static IObservable<T[]> ToArray<T>(this IObservable<T> source) => source.ToList().Select(l => l.ToArray());
        public static IObservable<IList<T>> ToList<T>(this IObservable<T> source) => Create<IList<T>>(o =>
        {
            var list = new List<T>();
            return source.Subscribe(list.Add, o.OnError, () => { o.OnNext(list); o.OnCompleted(); });
        });

        // ---- side effects and errors
        public static IObservable<T> Do<T>(this IObservable<T> source, Action<T> onNext) => Do(source, onNext, Stubs.Ignore, Stubs.Nop);
        public static IObservable<T> Do<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError) => Do(source, onNext, onError, Stubs.Nop);
        public static IObservable<T> Do<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError, Action onCompleted) => Create<T>(o =>
            source.Subscribe(x =>
            {
                try { onNext(x); } catch (Exception ex) { o.OnError(ex); return; }
                o.OnNext(x);
            }, ex =>
            {
                try { onError(ex); } catch (Exception ex2) { o.OnError(ex2); return; }
                o.OnError(ex);
            }, () =>
            {
                try { onCompleted(); } catch (Exception ex) { o.OnError(ex); return; }
                o.OnCompleted();
            }));
        public static IObservable<T> DoOnError<T>(this IObservable<T> source, Action<Exception> onError) => Do(source, Stubs.Ignore, onError, Stubs.Nop);
        public static IObservable<T> DoOnCompleted<T>(this IObservable<T> source, Action onCompleted) => Do(source, Stubs.Ignore, Stubs.Ignore, onCompleted);

        public static IObservable<T> Catch<T, TException>(this IObservable<T> source, Func<TException, IObservable<T>> errorHandler)
            where TException : Exception => Create<T>(o =>
        {
            var serial = new SerialDisposable();
            serial.Disposable = source.Subscribe(o.OnNext, ex =>
            {
                if (ex is TException e)
                {
                    IObservable<T> next;
                    try { next = errorHandler(e); } catch (Exception ex2) { o.OnError(ex2); return; }
                    serial.Disposable = next.Subscribe(o);
                }
                else o.OnError(ex);
            }, o.OnCompleted);
            return serial;
        });
        public static IObservable<T> Catch<T>(this IObservable<T> source, IObservable<T> second) => source.Catch((Exception _) => second);
        public static IObservable<T> CatchIgnore<T>(this IObservable<T> source) => source.Catch((Exception _) => Empty<T>());
        public static IObservable<T> CatchIgnore<T, TException>(this IObservable<T> source, Action<TException> errorAction)
            where TException : Exception => source.Catch((TException ex) => { errorAction(ex); return Empty<T>(); });

        public static IObservable<T> Retry<T>(this IObservable<T> source) => Retry(source, int.MaxValue);
        public static IObservable<T> Retry<T>(this IObservable<T> source, int retryCount) => Create<T>(o =>
        {
            var serial = new SerialDisposable();
            int attempts = 0;
            void Go() => serial.Disposable = source.Subscribe(o.OnNext, ex =>
            {
                if (++attempts < retryCount && !serial.IsDisposed) Go(); else o.OnError(ex);
            }, o.OnCompleted);
            Go();
            return serial;
        });

        public static IObservable<T> OnErrorRetry<T, TException>(this IObservable<T> source, Action<TException> onError, int retryCount, TimeSpan delay)
            where TException : Exception => Create<T>(o =>
        {
            var serial = new SerialDisposable();
            int attempts = 0;
            void Go() => serial.Disposable = source.Subscribe(o.OnNext, ex =>
            {
                if (ex is TException e)
                {
                    try { onError(e); } catch (Exception ex2) { o.OnError(ex2); return; }
                    if (++attempts <= retryCount) { serial.Disposable = Scheduler.MainThread.Schedule(delay, Go); return; }
                }
                o.OnError(ex);
            }, o.OnCompleted);
            Go();
            return serial;
        });
        public static IObservable<T> OnErrorRetry<T, TException>(this IObservable<T> source, Action<TException> onError, int retryCount)
            where TException : Exception => OnErrorRetry(source, onError, retryCount, TimeSpan.Zero);
        public static IObservable<T> OnErrorRetry<T, TException>(this IObservable<T> source, Action<TException> onError)
            where TException : Exception => OnErrorRetry(source, onError, int.MaxValue, TimeSpan.Zero);

        public static IObservable<T> Repeat<T>(this IObservable<T> source) => RepeatForever(source).Concat();
        static IEnumerable<IObservable<T>> RepeatForever<T>(IObservable<T> source) { while (true) yield return source; }

        // ---- sharing
        public static IConnectableObservable<T> Publish<T>(this IObservable<T> source) => new ConnectableObservable<T>(source, new Subject<T>());
        public static IObservable<T> RefCount<T>(this IConnectableObservable<T> source)
        {
            var gate = new object();
            int count = 0;
            IDisposable connection = null;
            return Create<T>(o =>
            {
                var subscription = source.Subscribe(o);
                lock (gate) if (++count == 1) connection = source.Connect();
                return Disposable.Create(() =>
                {
                    subscription.Dispose();
                    lock (gate) if (--count == 0) { connection.Dispose(); connection = null; }
                });
            });
        }
        public static IObservable<T> Share<T>(this IObservable<T> source) => source.Publish().RefCount();

        public static IObservable<T> ObserveOn<T>(this IObservable<T> source, IScheduler scheduler) => Create<T>(o =>
        {
            var group = new CompositeDisposable();
            group.Add(source.Subscribe(
                x => group.Add(scheduler.Schedule(() => o.OnNext(x))),
                ex => group.Add(scheduler.Schedule(() => o.OnError(ex))),
                () => group.Add(scheduler.Schedule(o.OnCompleted))));
            return group;
        });
        public static IObservable<T> ObserveOnMainThread<T>(this IObservable<T> source) => source.ObserveOn(Scheduler.MainThread);
    }

    public static class TaskObservableExtensions
    {
        static IObservable<T> Create<T>(Func<IObserver<T>, IDisposable> subscribe) => Observable.Create(subscribe);

        public static IObservable<T> ToObservable<T>(this Task<T> task) => Create<T>(o =>
        {
            var cancel = new BooleanDisposable();
            task.ContinueWith(t =>
            {
                if (cancel.IsDisposed) return;
                if (t.IsFaulted) o.OnError(t.Exception.InnerExceptions.Count == 1 ? t.Exception.InnerException : t.Exception);
                else if (t.IsCanceled) o.OnError(new TaskCanceledException(t));
                else { o.OnNext(t.Result); o.OnCompleted(); }
            }, TaskContinuationOptions.ExecuteSynchronously);
            return cancel;
        });

        public static IObservable<Unit> ToObservable(this Task task) => Create<Unit>(o =>
        {
            var cancel = new BooleanDisposable();
            task.ContinueWith(t =>
            {
                if (cancel.IsDisposed) return;
                if (t.IsFaulted) o.OnError(t.Exception.InnerExceptions.Count == 1 ? t.Exception.InnerException : t.Exception);
                else if (t.IsCanceled) o.OnError(new TaskCanceledException(t));
                else { o.OnNext(Unit.Default); o.OnCompleted(); }
            }, TaskContinuationOptions.ExecuteSynchronously);
            return cancel;
        });

        public static Task<T> ToTask<T>(this IObservable<T> source) => ToTask(source, CancellationToken.None);
        public static Task<T> ToTask<T>(this IObservable<T> source, CancellationToken cancellationToken)
        {
            var tcs = new TaskCompletionSource<T>();
            bool has = false;
            T last = default;
            var subscription = source.Subscribe(x => { has = true; last = x; }, ex => tcs.TrySetException(ex), () =>
            {
                if (has) tcs.TrySetResult(last); else tcs.TrySetException(new InvalidOperationException("sequence is empty"));
            });
            if (cancellationToken.CanBeCanceled)
                cancellationToken.Register(() => { subscription.Dispose(); tcs.TrySetCanceled(cancellationToken); });
            return tcs.Task;
        }

        /// <summary>
        /// Awaiting an observable goes through a TaskAwaiter of ToTask in this stub, where UniRx
        /// hands back an AsyncSubject as the awaiter. In both, the await gives the last value, and
        /// an empty sequence throws InvalidOperationException.
        /// </summary>
        public static System.Runtime.CompilerServices.TaskAwaiter<T> GetAwaiter<T>(this IObservable<T> source) => source.ToTask().GetAwaiter();
    }

    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source) => source.Subscribe(Observer.Create<T>(Stubs.Ignore, Stubs.Throw, Stubs.Nop));
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext) => source.Subscribe(Observer.Create(onNext, Stubs.Throw, Stubs.Nop));
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError) => source.Subscribe(Observer.Create(onNext, onError, Stubs.Nop));
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action onCompleted) => source.Subscribe(Observer.Create(onNext, Stubs.Throw, onCompleted));
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError, Action onCompleted) => source.Subscribe(Observer.Create(onNext, onError, onCompleted));
    }

    public static partial class DisposableExtensions
    {
        public static T AddTo<T>(this T disposable, ICollection<IDisposable> container) where T : IDisposable
        {
            container.Add(disposable);
            return disposable;
        }
    }
}
