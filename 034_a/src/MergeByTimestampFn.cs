/*
 * Picks the record with the later numeric :timestamp: the old record is kept only when both
 * timestamps are numbers and the new one is strictly smaller.
 */
using clojure.lang;

public class MergeByTimestampFn : AFunction {
    internal static Keyword TimestampKey;
    internal static Var NumberPredVar;
    internal static Var LessThanVar;

    static MergeByTimestampFn() {
        TimestampKey = Keyword.intern(null, "timestamp");
        NumberPredVar = RT.var("clojure.core", "number?");
        LessThanVar = RT.var("clojure.core", "<");
    }

    public MergeByTimestampFn() {
    }

    public override object invoke(object old, object _new) {
        object oldTimestamp = ((IFn)TimestampKey).invoke(old);
        object newTimestamp = ((IFn)TimestampKey).invoke(_new);
        object oldIsNumber = ((IFn)NumberPredVar.getRawRoot()).invoke(oldTimestamp);
        object keepOld;
        // A non-numeric old timestamp, including nil from a missing key, gives false here, so the
        // new record wins.
        if (!(oldIsNumber is bool ? (bool)oldIsNumber : oldIsNumber != null)) {
            keepOld = oldIsNumber;
        }
        else {
            object newIsNumber = ((IFn)NumberPredVar.getRawRoot()).invoke(newTimestamp);
            keepOld = !(newIsNumber is bool ? (bool)newIsNumber : newIsNumber != null) ? newIsNumber : ((IFn)LessThanVar.getRawRoot()).invoke(newTimestamp, oldTimestamp);
        }

        // Example: with old 5 and new 3, 3 < 5 is true and the old record is kept; with old 5 and
        // new 5 the test is false and the new record is returned.
        return !(keepOld is bool ? (bool)keepOld : keepOld != null) ? _new : old;
    }

    public override bool HasArity(int f) {
        if (f != 2) {
            return false;
        }

        return true;
    }
}
