/*
 * Loads the namespace by switching into it, running its requires, and then marking it as loaded.
 */
using System;
using System.Runtime.CompilerServices;
using clojure.lang;

namespace norsavel.big_two
{
    public static class combination_expr_0
    {
        public static void Evaluate()
        {
            ((IFn)(object)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "norsavel.big-two.utils"));
            ((IFn)(object)new RequireFunction()).invoke();
            // Registration is skipped only for clojure.core. These symbols always differ, so it
            // always runs.
            if (!Symbol.intern(null, "norsavel.big-two.utils").Equals(Symbol.intern(null, "clojure.core")))
            {
                LockingTransaction.runInTransaction(new RegisterLoadedLib());
            }
        }
    }
}
