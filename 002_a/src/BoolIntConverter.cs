/*
 * Returns whether the single argument equals the long 1 under Clojure's = function, so only
 * 1-valued input yields true.
 */
using Magic;
using clojure.lang;
using System.Runtime.CompilerServices;




// Non User Code

public class BoolIntConverter : clojure.lang.AFunction {
    internal static clojure.lang.Var EqualsVar;

    static BoolIntConverter() {
        // The = var is resolved once when the class is first used, and invoke reads its current
        // root on every call.
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
    }

    public BoolIntConverter() {
    }

    public override object invoke(object bool_int) {
        return ((IFn) EqualsVar.getRawRoot()).invoke(1L, bool_int);
    }

    public override bool HasArity(int args) {
        if (args != 1) {
            return false;
        }

        return true;
    }
}
