using System;

using clojure.lang;

[Serializable]
    public class LibraryLoader : AFunction {
        /// <summary>
        /// Only the zero-argument call is reported as supported.
        /// </summary>
        public override bool HasArity(int _as) {
            if(_as != 0) {
            return false;
        }
        return true;
        }
        internal static Var Refer;
            internal static Var Require;
              /// <summary>
              /// Resolves refer and require once, when the class is first used.
              /// </summary>
              static LibraryLoader() {
                Refer = RT.var(@"clojure.core", @"refer");
                Require = RT.var(@"clojure.core", @"require");
              }
        }
