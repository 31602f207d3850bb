using clojure.lang;

/// <summary>
/// Keeps old only when both timestamps are numbers and new's is strictly smaller; otherwise returns
/// new.
/// </summary>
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
        object obj1 = ((IFn)TimestampKey).invoke(old);
        object obj2 = ((IFn)TimestampKey).invoke(_new);
        object obj3 = ((IFn)NumberPredVar.getRawRoot()).invoke(obj1);
        object obj4 = (object)obj3;
        object obj5;
        // A missing or non-numeric old timestamp short-circuits to keeping new.
        if (!(obj4 is bool ? (bool)obj4 : obj4 != null)) {
            obj5 = (object)obj3;
        }
        else {
            object obj6 = ((IFn)NumberPredVar.getRawRoot()).invoke(obj2);
            object obj7 = (object)obj6;
            // Equal timestamps fail the strict less-than, so new wins. Example: old 5, new 3 keeps
            // old; old 5, new 5 keeps new.
            obj5 = !(obj7 is bool ? (bool)obj7 : obj7 != null) ? (object)obj6 : (object)((IFn)LessThanVar.getRawRoot()).invoke(obj2, obj1);
        }

        object obj8 = obj5;
        object obj9 = obj8;
        return !(obj8 is bool ? (bool)obj9 : obj9 != null) ? _new : old;
    }

    public override bool HasArity(int f) {
        if (f != 2) {
            return false;
        }

        return true;
    }
}
