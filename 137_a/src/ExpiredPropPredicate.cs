/*
 * Decides whether a prop counts as expired relative to the threshold in CurrentTime, which the
 * caller sets before using the instance as a filter predicate. A prop whose owner is null always
 * counts as expired. An owned prop counts as expired when its used-at or its valid-to is less than
 * the threshold.
 */
using clojure.lang;
public class ExpiredPropPredicate
    : AFunction
{
    internal static Keyword UsedAtKey;
    internal static Keyword OwnerKey;
    internal static Keyword ValidToKey;
    internal static Var LessThanVar;
    internal static Var IsSeqVar;
    internal static Var SeqVar;
    internal object CurrentTime;
    static ExpiredPropPredicate()
    {
        ExpiredPropPredicate.UsedAtKey = Keyword.intern("prop", "used-at");
        ExpiredPropPredicate.OwnerKey = Keyword.intern("prop", "owner");
        ExpiredPropPredicate.ValidToKey = Keyword.intern("prop", "valid-to");
        ExpiredPropPredicate.LessThanVar = RT.var("clojure.core", "<");
        ExpiredPropPredicate.IsSeqVar = RT.var("clojure.core", "seq?");
        ExpiredPropPredicate.SeqVar = RT.var("clojure.core", "seq");
    }

    public ExpiredPropPredicate()
    {
    }

    public override object invoke(object prop)
    {
        object x0_1 = prop;
        object obj1 = ((IFn) ExpiredPropPredicate.IsSeqVar.getRawRoot()).invoke(x0_1);
        object x0_2 = (obj1 is bool ? (bool) obj1 : obj1 != null) ? (object) PersistentHashMap.create((ISeq) ((IFn) ExpiredPropPredicate.SeqVar.getRawRoot()).invoke((object) (ISeq) x0_1)) : x0_1;
        object owner = RT.get(x0_2, (object) ExpiredPropPredicate.OwnerKey);
        // A missing used-at or valid-to defaults to long.MaxValue, which is never less than a long
        // threshold, so an absent timestamp cannot by itself make a prop expire.
        object prop_used_at = RT.get(x0_2, (object) ExpiredPropPredicate.UsedAtKey, (object) long.MaxValue);
        object prop_valid = RT.get(x0_2, (object) ExpiredPropPredicate.ValidToKey, (object) long.MaxValue);
        // Only a null owner takes the always-expired branch; an owner of false counts as present
        // and goes on to the time checks.
        bool flag = Util.identical(owner, (object) null);
        object obj2;
        if (!flag)
        {
            // The first truthy comparison wins. With CurrentTime 1000, no used-at and valid-to
            // 900, the used-at test is false and the valid-to test gives true.
            object obj3 = ((IFn) ExpiredPropPredicate.LessThanVar.getRawRoot()).invoke(prop_used_at, CurrentTime);
            object x0_3 = obj3;
            obj2 = (obj3 is bool ? (bool) x0_3 : x0_3 != null) ? (object) obj3 : (object) ((IFn) ExpiredPropPredicate.LessThanVar.getRawRoot()).invoke(prop_valid, CurrentTime);
        }
        else
            obj2 = flag ? (object) Magic.Constants.True : (object) Magic.Constants.False;
        return obj2;
    }

    public override bool HasArity(int n)
    {
        if (n != 1)
            return false;
        else
            return true;
    }
}
