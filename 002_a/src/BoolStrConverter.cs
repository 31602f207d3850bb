/*
 * Turns a text flag into a boolean: true when the argument equals "1" or, failing that, "true",
 * each test made with Clojure's = function.
 */
using Magic;
using clojure.lang;
using System.Runtime.CompilerServices;




// Non User Code

public class BoolStrConverter : clojure.lang.AFunction {
    internal static clojure.lang.Var EqualsVar;

    static BoolStrConverter() {
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
    }

    public BoolStrConverter() {
    }

    public override object invoke(object bool_str) {
        var is_one = ((IFn) EqualsVar.getRawRoot()).invoke("1", bool_str);
        // Applies Clojure truthiness: a bool is used as is, and any other result counts as true
        // unless it is null.
        var is_one_true = ((is_one) is bool) ? (bool) is_one : (is_one != null);
        object result;
        if (is_one_true) {
            result = is_one;
        } else {
            // Reached only when the "1" test fails; string equality is case-sensitive, so "TRUE"
            // or "yes" end up false here.
            result = ((IFn) EqualsVar.getRawRoot()).invoke("true", bool_str);
        }

        return result;
    }

    public override bool HasArity(int args) {
        if (args != 1) {
            return false;
        }

        return true;
    }
}
