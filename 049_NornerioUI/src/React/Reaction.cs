/*
 * Two derived reactive values, each computed from a function and an argument vector through
 * ReactContext.InvokeInWatcher, so every source read during the computation registers the reaction
 * as its watcher. Both reactions are themselves watchable, so chains form. ReactionLazy only flags
 * itself and its watchers dirty on change and recomputes at the next deref. ReactionSmart
 * recomputes as soon as it is notified and passes the signal on only when the result changed by
 * value.
 */
using System;
using System.Collections.Generic;
using Nornerio.ClojureTool;
using clojure.lang;
using IFn = clojure.lang.IFn;

namespace Nornerio.UI.React {
    /// <summary>
    /// 非立即同步，{buffer} → {computed} → {ui}
    /// </summary>
    public class ReactionLazy : IDeref, IReactWatcher, IReactWatchable {
        private readonly object _fn;
        private readonly object _vector;
        private bool _isDirty;
        private object _curResult;

        private HashSet<IReactWatcher> _watchers;
        private HashSet<IReactWatchable> _sources;

        public ReactionLazy(object fn, object vector) {
            _fn = fn;
            this._vector = vector;
            // Starts dirty so that the first deref computes the value.
            _isDirty = true;
        }

        public object deref() {
            ReactContext.Logger?.Invoke($"ReactionLazy, deref {this}");
            // The caller is registered before any recomputation, so a reaction reading this one
            // stays subscribed even when the cached value is returned.
            this.SaveCurrentWatcher();
            if (_isDirty) {
                var curAns = this.InvokeInWatcher(_fn, _vector);
                ReactContext.Logger?.Invoke($"ReactionLazy, deref update, {this}, {_curResult} => {curAns}");
                _curResult = curAns;
                _isDirty = false;
                return curAns;
            }

            return _curResult;
        }

        bool IReactWatchable.AddWatcher(IReactWatcher reactWatcher) {
            if (_watchers == null) {
                _watchers = new HashSet<IReactWatcher>();
            }

            // A reaction watching itself would recurse without end through SetDirty, so it is
            // rejected; this also throws when deref runs while this reaction is itself the current
            // watcher.
            if (ReferenceEquals(reactWatcher, this)) {
                throw new Exception($"Can't watch self! {this}");
            }

            return _watchers.Add(reactWatcher);
        }

        void IReactWatchable.RemoveWatcher(IReactWatcher reactWatcher) => _watchers?.Remove(reactWatcher);

        internal void AddSource(IReactWatchable source) {
            if (_sources == null) {
                _sources = new HashSet<IReactWatchable>();
            }

            _sources.Add(source);
        }

        /// <summary>
        /// Leaves every source this reaction watches, so a dropped reaction is no longer notified
        /// or kept alive by them.
        /// </summary>
        public void Dispose() {
            // Only sources recorded through ReactContext.SaveCurrentWatcher are left; watchers
            // downstream of this reaction stay attached.
            if (_sources == null) return;
            foreach (var source in _sources) {
                source.RemoveWatcher(this);
            }

            _sources = null;
        }

        /// <summary>
        /// Nothing is recomputed here; the flag is set and propagated, so a chain of lazy reactions
        /// does work only when something derefs it.
        /// </summary>
        void IReactWatcher.SetDirty() {
            ReactContext.Logger?.Invoke($"ReactionLazy, SetDirty {this}");
            _isDirty = true;
            if (_watchers == null) return;
            foreach (var ele in _watchers) {
                ele.SetDirty();
            }
        }

        public override string ToString() => $"[ReactLazy {_fn} {_vector}]";
    }

    /// <summary>
    /// 非立即同步，{buffer} + {computed} → {ui}
    /// </summary>
    public class ReactionSmart : IDeref, IReactWatcher, IReactWatchable {
        private readonly object _fn;
        private readonly object _vector;
        private object _curResult;

        private bool _isInit;
        
        private HashSet<IReactWatcher> _watchers;

        public ReactionSmart(object fn, object vector) {
            _fn = fn;
            this._vector = vector;
        }

        public object deref() {
            ReactContext.Logger?.Invoke($"ReactionSmart, deref {this}");
            this.SaveCurrentWatcher();
            // Computes once on the first read; after that SetDirty keeps _curResult current.
            if (!_isInit) {
                _curResult = this.InvokeInWatcher(_fn, _vector);
                _isInit = true;
                ReactContext.Logger?.Invoke($"ReactionSmart, deref init, {this}, {_curResult}");
            }
            return _curResult;
        }

        bool IReactWatchable.AddWatcher(IReactWatcher reactWatcher) {
            if (_watchers == null) {
                _watchers = new HashSet<IReactWatcher>();
            }

            if (reactWatcher == this) {
                throw new Exception($"Can't watch self! {this}");
            }

            return _watchers.Add(reactWatcher);
        }

        void IReactWatchable.RemoveWatcher(IReactWatcher reactWatcher) => _watchers?.Remove(reactWatcher);

        void IReactWatcher.SetDirty() {
            ReactContext.Logger?.Invoke($"ReactionSmart, SetDirty {this}");
            // Recomputes immediately inside InvokeInWatcher, which registers this reaction again
            // with what it reads; the watcher sets ignore repeats.
            var curAns = this.InvokeInWatcher(_fn, _vector);
            // Clj.Equiv compares by value, so a recomputed but equal vector such as [1 2] does not
            // notify downstream watchers.
            if (!Clj.Equiv(_curResult, curAns)) {
                ReactContext.Logger?.Invoke($"ReactionSmart, SetDirty update, {this}, {_curResult} => {curAns}");
                _curResult = curAns;
                _isInit = true;
                if (_watchers == null) return;
                foreach (var ele in _watchers) {
                    ele.SetDirty();
                }
            }
        }

        public override string ToString() => $"[ReactSmart {_fn}, {_vector}]";
    }
}
