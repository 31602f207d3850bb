/*
 * Tracks which reactive watcher is currently computing, using one static stack shared by every
 * caller. InvokeInWatcher pushes a watcher, runs its function and pops it again. While the
 * function runs, each source whose SaveCurrentWatcher is called registers the watcher on top of
 * the stack, so dependencies are recorded as a side effect of reading them.
 */
using System;
using System.Collections.Generic;
using Nornerio.ClojureTool;
using IFn = clojure.lang.IFn;
using IPersistentVector = clojure.lang.IPersistentVector;
using RT = clojure.lang.RT;

namespace Nornerio.UI.React {
    public static class ReactContext {
        public static Action<string> Logger;

        private static readonly Stack<IReactWatcher> DerefStack = new Stack<IReactWatcher>();

        internal static bool SaveCurrentWatcher(this IReactWatchable current) {
            // Only the innermost computation is registered: when reaction A reads B and B reads an
            // atom, the atom gets B as watcher and B gets A.
            if (DerefStack.Count > 0) {
                var reactionLazy = DerefStack.Peek();
                // AddWatcher returns false for a watcher already in the set, so the source is
                // recorded once and this method then returns false.
                if (current.AddWatcher(reactionLazy)) {
                    // A lazy reaction keeps what it watches, so Dispose can leave it again.
                    (reactionLazy as ReactionLazy)?.AddSource(current);
                    Logger?.Invoke($"ReactContext, add watcher, {current} add a watcher of {reactionLazy}");
                    return true;
                }
            }

            return false;
        }

        internal static object InvokeInWatcher(this IReactWatcher watcher, object fn, object vector) {
            Logger?.Invoke($"ReactContext, push {watcher}");
            DerefStack.Push(watcher);
            try
            {
                var fnv = (IFn)fn;
                var vv = (IPersistentVector)vector;
                // Element 0 of the vector is never passed; the arguments are elements 1 onward,
                // e.g. [:f 10 20] calls fn(10, 20), and a null, empty or one-element vector calls
                // fn().
                switch (vv?.count() ?? 0) {
                    case 0:
                    case 1:
                        return fnv.invoke();
                    case 2:
                        return fnv.invoke(vv.nth(1));
                    case 3:
                        return fnv.invoke(vv.nth(1), vv.nth(2));
                    case 4:
                        return fnv.invoke(vv.nth(1), vv.nth(2), vv.nth(3));
                    case 5:
                        return fnv.invoke(vv.nth(1), vv.nth(2), vv.nth(3), vv.nth(4));
                    default:
                        // With six or more elements, everything after element 0 is applied as a
                        // sequence.
                        return fnv.applyTo(Clj.Seq(vv.seq().more()));
                }
            }
            finally
            {
                // The finally pops even when fn throws, so later reads do not register a watcher
                // that has already finished.
                DerefStack.Pop();
                Logger?.Invoke($"ReactContext, pop {watcher}");
            }
        }
    }
}
