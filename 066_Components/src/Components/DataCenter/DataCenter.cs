/*
 * Holds a tree of value nodes addressed by string paths. Each node keeps one value, a priority
 * byte and lazily created children keyed by path segment. Get walks one segment per level and by
 * default creates missing nodes, and Set writes through Get, so any write builds its path. A value
 * change is pushed to a subject that ValueStream exposes, prefixed with the current value;
 * assigning ValueStream instead drives the value from another observable. The extension methods
 * and Dict<T> wrap a node with typed casts over these same calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;

namespace Components.DataCenter
{
    public class DataCenter : IDataCenter
    {
        private Dictionary<string, IDataCenter> _children;

        /// <summary>
        /// The dictionary is created on first access, and Contains, Get and Values all reach it, so
        /// even lookups allocate it.
        /// </summary>
        private Dictionary<string, IDataCenter> Children =>
            _children ?? (_children = new Dictionary<string, IDataCenter>());

        private object _value;

        public object Value
        {
            get { return _value; }
            private set
            {
                // object.Equals compares boxed values by value, so writing 3 over 3 is ignored and
                // subscribers get no duplicate notification.
                if (Equals(_value, value))
                {
                    return;
                }

                _value = value;
                // The subject exists only after ValueStream has been read once; before that,
                // changes are stored without notifying anyone.
                ValueChangedObserver?.OnNext(_value);
            }
        }

        /// <summary>
        /// Yields the values of direct children only, in dictionary order; grandchildren are not
        /// included.
        /// </summary>
        public IEnumerable<object> Values => Children.Values.Select(dc => dc.Value);

        /// <summary>
        /// Write guard used by Set: a write carrying a lower priority than the stored one is
        /// dropped. It starts at 0, so the first write always passes.
        /// </summary>
        private byte priority;

        private IDisposable valueUpdateTask;
        public IObservable<object> ValueStream  {
            // The starting value is read when this getter runs, so a subscriber first receives
            // that value and then each later change.
            get { return (_valueChangedSubject ?? (_valueChangedSubject = new Subject<object>())).StartWith(Value); }
            set
            {
                // At most one source drives the value: the previous subscription is disposed
                // first, and assigning null only detaches.
                DisposeValueUpdateTask();
                if (value == null) return ;
                // Emissions pass through the Value setter, so the equality check and notification
                // apply, but the priority guard in Set does not.
                valueUpdateTask = value.Subscribe(v => { Value = v; }, err =>
                {
                    // After an error or completion the subscription is dropped and Value keeps the
                    // last emitted value.
                    DisposeValueUpdateTask();
                    DebugWrapper.LogExceptionWithExtraMessage(err, "#DataCenter# update value stream error!");
                    
                }, DisposeValueUpdateTask);
            }
        }

        private void DisposeValueUpdateTask()
        {
            if (valueUpdateTask != null)
            {
                valueUpdateTask.Dispose();
                valueUpdateTask = null;
            }
        }

        private IObserver<object> ValueChangedObserver => _valueChangedSubject;

        private ISubject<object> _valueChangedSubject;

        /// <summary>
        /// The key is a single segment below this node; reading an absent key creates an empty
        /// child and returns null.
        /// </summary>
        public object this[string key]
        {
            set => Set(key, value);
            get => Get(new[] {key}).Value;
        }

        public bool Contains(IEnumerable<string> path)
        {
            if (path == null || path.Count() == 0)
            {
                // An empty path means this node, and it counts as present only when its value is
                // non-null, so an intermediate node without a value gives false.
                return _value != null;
            }
            else
            {
                // A null segment becomes the empty-string key here and in Get, so null and ""
                // address the same child.
                var key = path.First() ?? string.Empty;
                return Children.ContainsKey(key) && Children[key].Contains(path.Skip(1));
            }
        }

        /// <summary>
        /// On an empty root, Get("a","b") creates a, then b under a, and returns b; with autoCreate
        /// false, the first missing segment returns null.
        /// </summary>
        public IDataCenter Get(IEnumerable<string> path, bool autoCreate = true)
        {
            if (path == null || path.Count() == 0)
            {
                return this;
            }
            else
            {
                var key = path.First() ?? string.Empty;
                if (Children.ContainsKey(key))
                {
                    return Children[key].Get(path.Skip(1), autoCreate);
                }
                else if (autoCreate)
                {
                    // Each child is created here as a DataCenter, so every node reached by Get is
                    // one and the cast in Set succeeds.
                    var dc = new DataCenter();
                    Children.Add(key, dc);
                    return dc.Get(path.Skip(1), autoCreate);
                }
                else
                {
                    return null;
                }
            }
        }

        public void Set(IEnumerable<string> path, object value, byte priority = 0)
        {
            var dc = Get(path) as DataCenter;
            // Equal priority overwrites: with 2 stored, a write at 2 succeeds and one at 1 is
            // dropped. The stored priority never falls, so a later write at 0 is ignored.
            if (dc.priority <= priority)
            {
                dc.Value = value;
                dc.priority = priority;
            }
        }

        /// <summary>
        /// The string is one segment and is not split, so "a/b" is a single key.
        /// </summary>
        public void Set(string path, object value, byte priority = 0)
        {
            Set(new[] {path}, value, priority);
        }

        /// <summary>
        /// Called with no arguments, it returns this node.
        /// </summary>
        public IDataCenter Get(params string[] path)
        {
            return Get((IEnumerable<string>) path);
        }
    }


    public static class DataCenterExtension
    {
        public static Dict<T> ToDict<T>(this IDataCenter dataCenter)
        {
            return new Dict<T>(dataCenter);
        }

        public static IObservable<T> ToObservable<T>(this IDataCenter dataCenter)
        {
            if (dataCenter is DataCenter)
            {
                // Each emission is cast to T, so a value of another type makes the stream throw
                // InvalidCastException.
                return (dataCenter as DataCenter).ValueStream.Select(v => (T) v);
            }

            throw new NotImplementedException();
        }

        public static void FromObservable<T>(this IDataCenter dataCenter, IObservable<T> valueStream)
        {
            if (dataCenter is DataCenter)
            {
                (dataCenter as DataCenter).ValueStream = valueStream.Select(v => (object) v);
                return;
            }

            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Typed view over the direct children of one node, keyed by single segments.
    /// </summary>
    public class Dict<T>
    {
        public Dict(IDataCenter dataCenter)
        {
            this.dataCenter = dataCenter;
        }

        private IDataCenter dataCenter;

        public T this[string index]
        {
            // This writes through Set at priority 0, so the write is dropped once the key holds a
            // higher priority.
            set => dataCenter[index] = value;
            // A missing key creates a child and casts null, which throws NullReferenceException
            // when T is a value type.
            get => (T) dataCenter[index];
        }

        public bool Contains(string index)
        {
            // True only for keys whose value is non-null.
            return dataCenter.Contains(new[] {index});
        }

        public IEnumerable<T> GetAll()
        {
            if (dataCenter is DataCenter)
            {
                return (dataCenter as DataCenter).Values.Select(v => (T) v);
            }

            throw new NotSupportedException("只有DataCenter支持此方法调用!");
        }

        public void Set(string key, T value, byte priority = 0)
        {
            // The caller's priority is passed on here, unlike the indexer.
            dataCenter.Set(key, value, priority);
        }
    }
}
