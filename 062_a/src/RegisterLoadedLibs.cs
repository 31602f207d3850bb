using System;

using clojure.lang;

[Serializable]
    public class RegisterLoadedLibs : AFunction {
        public override object invoke() {
                                // This is (commute @#'*loaded-libs* conj
                                // 'nornerio.data-sync.sync-source.game-sse). commute throws
                                // outside a transaction, so it runs inside runInTransaction.
                                return ((IFn)Commute.getRawRoot()).invoke(((IFn)Deref.getRawRoot()).invoke(RT.var(@"clojure.core", @"*loaded-libs*")), Conj.getRawRoot(), Symbol.intern(null, @"nornerio.data-sync.sync-source.game-sse"));}
        public override bool HasArity(int _as) {
            if(_as != 0) {
            return false;
        }
        return true;
        }
        /// <summary>
        /// These vars are resolved once in the static constructor. invoke reads their root values
        /// on each call, so any rebinding of a root is seen.
        /// </summary>
        internal static Var Commute;
            internal static Var Conj;
            internal static Var Deref;
              static RegisterLoadedLibs() {
                Commute = RT.var(@"clojure.core", @"commute");
                Conj = RT.var(@"clojure.core", @"conj");
                Deref = RT.var(@"clojure.core", @"deref");
              }
        }
