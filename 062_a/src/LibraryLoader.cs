/*
 * Performs the namespace's refer of clojure.core, then requires the event namespace as e and
 * zalnotia.fun-map referring fnk, and returns what require returns.
 */
using System;

using clojure.lang;

[Serializable]
    public class LibraryLoader : AFunction {
        public override object invoke() {
                // The pushed frame is empty, and the finally pops it even when refer or require
                // throws, so each push is paired with exactly one pop.
                Var.pushThreadBindings(PersistentArrayMap.EMPTY);
                try {
                    ((IFn)Refer.getRawRoot()).invoke(Symbol.intern(null, @"clojure.core"));
                    return ((IFn)Require.getRawRoot()).invoke(RT.vector(Symbol.intern(null, @"nornerio.data-sync.event"), Keyword.intern(null, @"as"), Symbol.intern(null, @"e")), RT.vector(Symbol.intern(null, @"zalnotia.fun-map"), Keyword.intern(null, @"refer"), RT.vector(Symbol.intern(null, @"fnk"))));
                } finally {
                    Var.popThreadBindings();
                }
            }
        public override bool HasArity(int _as) {
            if(_as != 0) {
            return false;
        }
        return true;
        }
        internal static Var Refer;
            internal static Var Require;
              static LibraryLoader() {
                Refer = RT.var(@"clojure.core", @"refer");
                Require = RT.var(@"clojure.core", @"require");
              }
        }
