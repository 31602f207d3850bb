// Stand-in for UniRx core types: Unit, disposables, observers, subjects, TimeInterval, connectable observables.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UniRx
{
    [Serializable]
    public struct Unit : IEquatable<Unit>
    {
        public static Unit Default => default;
        public bool Equals(Unit other) => true;
        public override bool Equals(object obj) => obj is Unit;
        public override int GetHashCode() => 0;
        public override string ToString() => "()";
    }

    public struct TimeInterval<T>
    {
        public T Value { get; }
        public TimeSpan Interval { get; }
        public TimeInterval(T value, TimeSpan interval) { Value = value; Interval = interval; }
    }

    public interface ICancelable : IDisposable
    {
        bool IsDisposed { get; }
    }

    public static class Disposable
    {
        public static readonly IDisposable Empty = new AnonymousDisposable(null);
        public static IDisposable Create(Action disposeAction) => new AnonymousDisposable(disposeAction);

        sealed class AnonymousDisposable : IDisposable
        {
            Action action;
            public AnonymousDisposable(Action action) { this.action = action; }
            public void Dispose()
            {
                var a = System.Threading.Interlocked.Exchange(ref action, null);
                a?.Invoke();
            }
        }
    }

    public sealed class BooleanDisposable : ICancelable
    {
        public bool IsDisposed { get; private set; }
        public void Dispose() => IsDisposed = true;
    }

    public sealed class SingleAssignmentDisposable : ICancelable
    {
        readonly object gate = new object();
        IDisposable current;
        public bool IsDisposed { get; private set; }

        public IDisposable Disposable
        {
            get => current;
            // A second assignment here replaces the stored disposable without complaint; UniRx's
            // SingleAssignmentDisposable throws InvalidOperationException once a disposable is
            // already set.
            set
            {
                bool disposed;
                lock (gate) { disposed = IsDisposed; if (!disposed) current = value; }
                if (disposed) value?.Dispose();
            }
        }

        public void Dispose()
        {
            IDisposable old;
            lock (gate) { if (IsDisposed) return; IsDisposed = true; old = current; current = null; }
            old?.Dispose();
        }
    }

    public sealed class SerialDisposable : ICancelable
    {
        readonly object gate = new object();
        IDisposable current;
        public bool IsDisposed { get; private set; }

        public IDisposable Disposable
        {
            get => current;
            set
            {
                IDisposable old = null;
                bool disposed;
                lock (gate) { disposed = IsDisposed; if (!disposed) { old = current; current = value; } }
                old?.Dispose();
                if (disposed) value?.Dispose();
            }
        }

        public void Dispose()
        {
            IDisposable old;
            lock (gate) { if (IsDisposed) return; IsDisposed = true; old = current; current = null; }
            old?.Dispose();
        }
    }

    public sealed class CompositeDisposable : ICollection<IDisposable>, ICancelable
    {
        readonly object gate = new object();
        readonly List<IDisposable> disposables = new List<IDisposable>();
        public bool IsDisposed { get; private set; }

        public CompositeDisposable() { }
        public CompositeDisposable(params IDisposable[] items) { disposables.AddRange(items); }
        public CompositeDisposable(IEnumerable<IDisposable> items) { disposables.AddRange(items); }

        public int Count { get { lock (gate) return disposables.Count; } }
        public bool IsReadOnly => false;

        public void Add(IDisposable item)
        {
            bool disposed;
            lock (gate) { disposed = IsDisposed; if (!disposed) disposables.Add(item); }
            if (disposed) item?.Dispose();
        }

        public bool Remove(IDisposable item)
        {
            bool removed;
            lock (gate) removed = disposables.Remove(item);
            if (removed) item?.Dispose();
            return removed;
        }

        // Disposes the items and stays usable.
        public void Clear()
        {
            IDisposable[] items;
            lock (gate) { items = disposables.ToArray(); disposables.Clear(); }
            foreach (var d in items) d?.Dispose();
        }

        public void Dispose()
        {
            lock (gate) { if (IsDisposed) return; IsDisposed = true; }
            Clear();
        }

        public bool Contains(IDisposable item) { lock (gate) return disposables.Contains(item); }
        public void CopyTo(IDisposable[] array, int arrayIndex) { lock (gate) disposables.CopyTo(array, arrayIndex); }
        public IEnumerator<IDisposable> GetEnumerator() { lock (gate) return new List<IDisposable>(disposables).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public static class Observer
    {
        public static IObserver<T> Create<T>(Action<T> onNext) => Create(onNext, Stubs.Throw, Stubs.Nop);
        public static IObserver<T> Create<T>(Action<T> onNext, Action<Exception> onError) => Create(onNext, onError, Stubs.Nop);
        public static IObserver<T> Create<T>(Action<T> onNext, Action onCompleted) => Create(onNext, Stubs.Throw, onCompleted);
        public static IObserver<T> Create<T>(Action<T> onNext, Action<Exception> onError, Action onCompleted) =>
            new AnonymousObserver<T>(onNext, onError, onCompleted);
    }

    internal static class Stubs
    {
        public static readonly Action Nop = () => { };
        public static readonly Action<Exception> Throw = ex => System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex).Throw();
        public static void Ignore<T>(T value) { }
    }

    internal sealed class AnonymousObserver<T> : IObserver<T>
    {
        readonly Action<T> onNext;
        readonly Action<Exception> onError;
        readonly Action onCompleted;
        int stopped;

        public AnonymousObserver(Action<T> onNext, Action<Exception> onError, Action onCompleted)
        {
            this.onNext = onNext; this.onError = onError; this.onCompleted = onCompleted;
        }

        public void OnNext(T value) { if (stopped == 0) onNext(value); }
        public void OnError(Exception error) { if (System.Threading.Interlocked.Exchange(ref stopped, 1) == 0) onError(error); }
        public void OnCompleted() { if (System.Threading.Interlocked.Exchange(ref stopped, 1) == 0) onCompleted(); }
    }

    public interface ISubject<T> : IObserver<T>, IObservable<T> { }

    public class Subject<T> : ISubject<T>, IDisposable
    {
        readonly object gate = new object();
        List<IObserver<T>> observers = new List<IObserver<T>>();
        Exception error;
        bool stopped, disposed;

        /// <summary>
        /// After Dispose, OnNext, OnError and OnCompleted quietly do nothing here, because only
        /// Subscribe checks the disposed flag; UniRx's Subject throws ObjectDisposedException from
        /// them instead.
        /// </summary>
        public void OnNext(T value)
        {
            IObserver<T>[] targets;
            lock (gate) { if (stopped) return; targets = observers.ToArray(); }
            foreach (var o in targets) o.OnNext(value);
        }

        public void OnError(Exception ex)
        {
            IObserver<T>[] targets;
            lock (gate) { if (stopped) return; stopped = true; error = ex; targets = observers.ToArray(); observers.Clear(); }
            foreach (var o in targets) o.OnError(ex);
        }

        public void OnCompleted()
        {
            IObserver<T>[] targets;
            lock (gate) { if (stopped) return; stopped = true; targets = observers.ToArray(); observers.Clear(); }
            foreach (var o in targets) o.OnCompleted();
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            lock (gate)
            {
                if (disposed) throw new ObjectDisposedException(nameof(Subject<T>));
                if (!stopped)
                {
                    observers.Add(observer);
                    return Disposable.Create(() => { lock (gate) observers.Remove(observer); });
                }
            }
            if (error != null) observer.OnError(error); else observer.OnCompleted();
            return Disposable.Empty;
        }

        public void Dispose()
        {
            lock (gate) { disposed = true; observers.Clear(); }
        }
    }

    // Keeps the last value; replays it to each new subscriber once the source has completed.
    public sealed class AsyncSubject<T> : ISubject<T>
    {
        readonly Subject<T> inner = new Subject<T>();
        T value;
        bool hasValue, completed;
        Exception error;

        public bool IsCompleted => completed;
        /// <summary>
        /// Reading Value before the subject completes gives the last value, or default, in this
        /// stub; UniRx's AsyncSubject throws InvalidOperationException until it has completed.
        /// </summary>
        public T Value => error != null ? throw error : value;

        public void OnNext(T v) { if (completed) return; value = v; hasValue = true; }
        public void OnError(Exception ex) { if (completed) return; completed = true; error = ex; inner.OnError(ex); }
        public void OnCompleted()
        {
            if (completed) return;
            completed = true;
            if (hasValue) inner.OnNext(value);
            inner.OnCompleted();
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            if (!completed) return inner.Subscribe(observer);
            if (error != null) observer.OnError(error);
            else { if (hasValue) observer.OnNext(value); observer.OnCompleted(); }
            return Disposable.Empty;
        }
    }

    public interface IConnectableObservable<T> : IObservable<T>
    {
        IDisposable Connect();
    }

    internal sealed class ConnectableObservable<T> : IConnectableObservable<T>
    {
        readonly IObservable<T> source;
        readonly ISubject<T> subject;
        readonly object gate = new object();
        IDisposable connection;

        public ConnectableObservable(IObservable<T> source, ISubject<T> subject) { this.source = source; this.subject = subject; }

        public IDisposable Connect()
        {
            lock (gate)
            {
                if (connection == null)
                {
                    var subscription = source.Subscribe(subject);
                    connection = Disposable.Create(() => { lock (gate) connection = null; subscription.Dispose(); });
                }
                return connection;
            }
        }

        public IDisposable Subscribe(IObserver<T> observer) => subject.Subscribe(observer);
    }
}
