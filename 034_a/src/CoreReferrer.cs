/*
 * Calls clojure.core/refer on clojure.core inside an empty thread-binding frame and returns null.
 */
using clojure.lang;

public class CoreReferrer : AFunction {
    internal static Var ReferVar;

    static CoreReferrer() {
        ReferVar = RT.var("clojure.core", "refer");
    }

    public CoreReferrer() {
    }

    public override object invoke() {
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);

        try {
            ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));

            return null;
        }
        finally {
            // Runs even when refer throws, so the pushed frame is always popped.
            Var.popThreadBindings();
        }
    }

    public override bool HasArity(int f) {
        if (f != 0) {
            return false;
        }

        return true;
    }
}
