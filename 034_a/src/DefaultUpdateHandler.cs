/*
 * A three-argument function that ignores all its arguments and always returns null, so applying it
 * yields no updated value.
 */
using clojure.lang;

public class DefaultUpdateHandler : AFunction {
    public DefaultUpdateHandler() {
    }

    public override object invoke(object _old, object _type, object _delta) {
        return null;
    }

    public override bool HasArity(int f) {
        if (f != 3) {
            return false;
        }

        return true;
    }
}
