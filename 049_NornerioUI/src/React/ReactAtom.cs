/*
 * An atom-style mutable cell that notifies its watchers when its value is replaced. Plain deref
 * only reads, while reads through IReactSource.DerefInWatcher also register the reaction currently
 * computing as a watcher. Later reset, compareAndSet or swap calls then mark that reaction dirty.
 * The swap overloads follow the compare-and-set retry pattern of Clojure atoms.
 */
using System.Collections.Generic;
using Nornerio.ClojureTool;
using clojure.lang;
using IFn = clojure.lang.IFn;

namespace Nornerio.UI.React {
    public class ReactAtom : IDeref, IAtom, IReactWatchable, IReactSource {
        private object _state;
        private HashSet<IReactWatcher> _watchers = new HashSet<IReactWatcher>();

        public ReactAtom(object state) {
            _state = state;
        }

        public object deref() => _state;

        object IReactSource.DerefInWatcher() {
            this.SaveCurrentWatcher();
            return deref();
        }

        bool IReactWatchable.AddWatcher(IReactWatcher reactWatcher) {
            if (_watchers == null) {
                _watchers = new HashSet<IReactWatcher>();
            }
            return _watchers.Add(reactWatcher);
        }

        void IReactWatchable.RemoveWatcher(IReactWatcher reactWatcher) => _watchers?.Remove(reactWatcher);

        public object reset(object newval) {
            // Change is judged by reference, so a distinct but equal value still notifies every
            // watcher, while resetting to the same object notifies none.
            if (_state != newval) {
                _state = newval;
                // do notify
                foreach (var watcher in _watchers) {
                    watcher.SetDirty();
                }
            }
            return newval;
        }

        public bool compareAndSet(object oldv, object newv) {
            if (!ReferenceEquals(_state, oldv)) {
                return false;
            }

            this.reset(newv);
            return true;
        }

        /// <summary>
        /// f runs on the current value, and the loop repeats when compareAndSet finds the state
        /// object replaced meanwhile, for example by f itself resetting this atom.
        /// </summary>
        public object swap(IFn f) {
            object v, newv;
            do {
                v = this.deref();
                newv = f.invoke(_state);
            } while (!compareAndSet(v, newv));

            return newv;
        }

        public object swap(IFn f, object arg) {
            object v, newv;
            do {
                v = this.deref();
                newv = f.invoke(_state, arg);
            } while (!compareAndSet(v, newv));

            return newv;
        }

        public object swap(IFn f, object arg1, object arg2) {
            object v, newv;
            do {
                v = this.deref();
                newv = f.invoke(_state, arg1, arg2);
            } while (!compareAndSet(v, newv));

            return newv;
        }

        public object swap(IFn f, object x, object y, ISeq args) {
            object v, newv;
            do {
                v = this.deref();
                // Clj.ListStar builds (v x y ...args), so f receives the current value first, then
                // x, y and the remaining arguments.
                newv = f.applyTo(Clj.ListStar(v, x, y, args));
            } while (!compareAndSet(v, newv));

            return newv;
        }
    }
}
