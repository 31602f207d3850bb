/*
 * Returns its middle argument, the update type, unchanged; the game and delta arguments are
 * ignored.
 */
using clojure.lang;

public class UpdateTypeSelector : AFunction {
    public UpdateTypeSelector() {
    }

    public override object invoke(object _game, object type, object _delta) {
        return type;
    }

    public override bool HasArity(int f) {
        if (f != 3) {
            return false;
        }

        return true;
    }
}
