/*
 * A three-argument Clojure function that ignores its first and third arguments and returns the
 * second.
 */
using Clojure = clojure.lang;

public class KeySelector : Clojure.AFunction {

    public KeySelector(){
    }

    public override object invoke(object x, object key, object y) {
        return key;
    }

    public override bool HasArity(int n) {
        if (n == 3)
            return true;
        return false;
    }
}
