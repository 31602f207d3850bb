using System;

using clojure.lang;

[Serializable]
    public class GameStateUpdater : AFunction {
        /// <summary>
        /// Only the one-argument call is reported as supported.
        /// </summary>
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
