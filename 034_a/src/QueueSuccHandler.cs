/*
 * Puts the delta into the game map under :queue-succ with clojure.core/assoc and ignores the
 * middle type argument.
 */
using clojure.lang;

public class QueueSuccHandler : AFunction {
    internal static Keyword QueueSuccKey;
    internal static Var AssocVar;

    static QueueSuccHandler() {
        QueueSuccKey = Keyword.intern(null, "queue-succ");
        AssocVar = RT.var("clojure.core", "assoc");
    }

    public QueueSuccHandler() {
    }

    /// <summary>
    /// An existing :queue-succ entry is overwritten by the new delta in the returned map.
    /// </summary>
    public override object invoke(object game, object _type, object delta) {
        return ((IFn)AssocVar.getRawRoot()).invoke(game, QueueSuccKey, delta);
    }

    public override bool HasArity(int f) {
        if (f != 3) {
            return false;
        }

        return true;
    }
}
