/*
 * A three-argument Clojure function that returns null whatever it is given; HasArity admits only
 * three arguments.
 */
using Clojure = clojure.lang;

public class NullResponseHandler : Clojure.AFunction {

    public NullResponseHandler(){
    }

    public override object invoke(object x, object y, object z) {
        return null;
    }

    public override bool HasArity(int n) {
        if (n == 3)
            return true;
        return false;
    }
}
