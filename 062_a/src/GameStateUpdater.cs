using System;

using clojure.lang;

[Serializable]
    public class GameStateUpdater : AFunction {
        /// <summary>
        /// Only the one-argument call is reported as supported.
        /// </summary>
        /// <summary>
        /// [k state] -&gt; [:db/assoc-in [k user] state] stamped now, unless the kept state's time
        /// (Target, from k) is not older than now. Key is the user.
        /// </summary>
        public override object invoke(object entry) {
            object k = ((IFn)NthVar.getRawRoot()).invoke(entry, 0L);
            object state = ((IFn)NthVar.getRawRoot()).invoke(entry, 1L);
            if (!RT.booleanCast(((IFn)GreaterThanVar.getRawRoot()).invoke(now, ((IFn)Target).invoke(k))))
                return null;
            object stamped = RT.assoc(((IFn)SelectKeysVar.getRawRoot()).invoke(state, ((IFn)KeysVar.getRawRoot()).invoke(state)), Keyword.intern(null, "time"), now);
            return RT.vector(DbAssocInKeyword, RT.vector(k, Key), stamped);
        }
        public override bool HasArity(int _as) {
            if(_as != 1) {
            return false;
        }
        return true;
        }
        internal static Keyword DbAssocInKeyword;
            internal static Var EqualVar;
            internal static Var SelectKeysVar;
            internal static Var NthVar;
            internal static Var KeysVar;
            internal static Var GreaterThanVar;
            /// <summary>
            /// The instance fields are captured per instance. The vars and keyword are resolved
            /// once for all instances.
            /// </summary>
            internal object now;
            internal IObj Target;
            internal object Key;
            internal object Value;
              static GameStateUpdater() {
                DbAssocInKeyword = Keyword.intern(@"db", @"assoc-in");
                EqualVar = RT.var(@"clojure.core", @"=");
                SelectKeysVar = RT.var(@"clojure.core", @"select-keys");
                NthVar = RT.var(@"clojure.core", @"nth");
                KeysVar = RT.var(@"clojure.core", @"keys");
                GreaterThanVar = RT.var(@"clojure.core", @">");
              }
        }
