/*
 * Removes expired props from a db map. It reads the props under :prop and builds a threshold from
 * the options' :now plus an optional offset taken from args. It keeps the props that an
 * ExpiredPropPredicate flags against that threshold, then dissocs their :prop/id values from the
 * :prop map. The predicate is created on each call and holds the threshold in its CurrentTime
 * field, so that field is set before the filter is built and realized.
 */
using clojure.lang;
public class CleanExpiredProps
    : AFunction
{
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword PropIdKey;
    internal static Keyword NowKey;
    internal static Keyword UsedAtKey;
    internal static Keyword EndColumnKey;
    internal static Keyword OwnerKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword PropKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword ValidToKey;
    internal static Var NthVar;
    internal static Var FilterVar;
    internal static Var LessThanVar;
    internal static Var ValsVar;
    internal static Var IsSeqVar;
    internal static Var UpdateVar;
    internal static Var DissocVar;
    internal static Var MapVar;
    internal static Var ApplyVar;
    internal static Var PlusVar;
    internal static Var SeqVar;
    /// <summary>
    /// Keywords are interned and vars resolved once per type. Each call reads the vars through
    /// getRawRoot, so a later rebinding of one of these roots is seen by the calls that follow.
    /// </summary>
    static CleanExpiredProps()
    {
        CleanExpiredProps.StartLineKey = Keyword.intern((System.String) null, "start-line");
        CleanExpiredProps.SourceSpanKey = Keyword.intern((System.String) null, "source-span");
        CleanExpiredProps.PropIdKey = Keyword.intern("prop", "id");
        CleanExpiredProps.NowKey = Keyword.intern((System.String) null, "now");
        CleanExpiredProps.UsedAtKey = Keyword.intern("prop", "used-at");
        CleanExpiredProps.EndColumnKey = Keyword.intern((System.String) null, "end-column");
        CleanExpiredProps.OwnerKey = Keyword.intern("prop", "owner");
        CleanExpiredProps.ColumnKey = Keyword.intern((System.String) null, "column");
        CleanExpiredProps.LineKey = Keyword.intern((System.String) null, "line");
        CleanExpiredProps.PropKey = Keyword.intern((System.String) null, "prop");
        CleanExpiredProps.EndLineKey = Keyword.intern((System.String) null, "end-line");
        CleanExpiredProps.StartColumnKey = Keyword.intern((System.String) null, "start-column");
        CleanExpiredProps.ValidToKey = Keyword.intern("prop", "valid-to");
        CleanExpiredProps.NthVar = RT.var("clojure.core", "nth");
        CleanExpiredProps.FilterVar = RT.var("clojure.core", "filter");
        CleanExpiredProps.LessThanVar = RT.var("clojure.core", "<");
        CleanExpiredProps.ValsVar = RT.var("clojure.core", "vals");
        CleanExpiredProps.IsSeqVar = RT.var("clojure.core", "seq?");
        CleanExpiredProps.UpdateVar = RT.var("clojure.core", "update");
        CleanExpiredProps.DissocVar = RT.var("clojure.core", "dissoc");
        CleanExpiredProps.MapVar = RT.var("clojure.core", "map");
        CleanExpiredProps.ApplyVar = RT.var("clojure.core", "apply");
        CleanExpiredProps.PlusVar = RT.var("clojure.core", "+");
        CleanExpiredProps.SeqVar = RT.var("clojure.core", "seq");
    }

    public CleanExpiredProps()
    {
    }

    public override object invoke(object db, object args, object options)
    {
        object x0_1 = db;
        object obj1 = ((IFn) CleanExpiredProps.IsSeqVar.getRawRoot()).invoke(x0_1);
        // db may arrive as a seq of alternating keys and values, as keyword arguments do, so a seq
        // is turned into a hash map before :prop is read. Any other value goes to RT.get
        // unchanged.
        object x0_2 = (obj1 is bool ? (bool) obj1 : obj1 != null) ? (object) PersistentHashMap.create((ISeq) ((IFn) CleanExpiredProps.SeqVar.getRawRoot()).invoke((object) (ISeq) x0_1)) : x0_1;
        object props = RT.get(x0_2, (object) CleanExpiredProps.PropKey);
        object fnArgs = args;
        object firstArg = ((IFn) CleanExpiredProps.NthVar.getRawRoot()).invoke(fnArgs, (object) 0L, (object) null);
        // args is read by position, with nth given a nil default, so a nil or one-element args
        // yields a nil offset rather than throwing.
        object offset = ((IFn) CleanExpiredProps.NthVar.getRawRoot()).invoke(fnArgs, (object) 1L, (object) null);
        object arg = options;
        object obj2 = ((IFn) CleanExpiredProps.IsSeqVar.getRawRoot()).invoke(arg);
        object x0_3 = (obj2 is bool ? (bool) obj2 : obj2 != null) ? (object) PersistentHashMap.create((ISeq) ((IFn) CleanExpiredProps.SeqVar.getRawRoot()).invoke((object) (ISeq) arg)) : arg;
        object now = RT.get(x0_3, (object) CleanExpiredProps.NowKey);
        // A nil or false offset counts as 0, which makes the threshold just :now. With :now 1000
        // and offset 50 the threshold is 1050, and a prop with used-at 1020 is then selected.
        object expireAt = ((IFn) CleanExpiredProps.PlusVar.getRawRoot()).invoke(now, (offset is bool ? (bool) offset : offset != null) ? offset : (object) 0L);
        ExpiredPropPredicate predicate = new ExpiredPropPredicate();
        predicate.CurrentTime = expireAt;
        // This yields the :prop/id of each prop value the predicate keeps. The sequence is lazy
        // and is only realized when apply spreads it below, and the attached metadata does not
        // change which props pass.
        object obj3 = ((IFn) CleanExpiredProps.MapVar.getRawRoot()).invoke((object) CleanExpiredProps.PropIdKey, ((IFn) CleanExpiredProps.FilterVar.getRawRoot()).invoke((object) ((IObj) predicate).withMeta((IPersistentMap) ((APersistentMap) RT.mapUniqueKeys(new object[]{CleanExpiredProps.LineKey, 159, CleanExpiredProps.ColumnKey, 32, CleanExpiredProps.SourceSpanKey, (object) ((APersistentMap) RT.mapUniqueKeys(new object[]{CleanExpiredProps.StartLineKey, 159, CleanExpiredProps.StartColumnKey, 32, CleanExpiredProps.EndLineKey, 164, CleanExpiredProps.EndColumnKey, 64}))}))), ((IFn) CleanExpiredProps.ValsVar.getRawRoot()).invoke(props)));
        // This expands to (update db :prop dissoc id1 id2 ...), which removes the right entries
        // only if the :prop map is keyed by each prop's own :prop/id. With nothing expired it
        // becomes (update db :prop dissoc), which keeps the entries. The db updated here is the
        // map-converted x0_2.
        object obj4 = ((IFn) CleanExpiredProps.ApplyVar.getRawRoot()).invoke((object) CleanExpiredProps.UpdateVar.getRawRoot(), x0_2, (object) CleanExpiredProps.PropKey, (object) CleanExpiredProps.DissocVar.getRawRoot(), obj3);
        return (object) obj4;
    }

    public override bool HasArity(int n)
    {
        // Only three-argument calls are supported, matching the one invoke overload.
        if (n != 3)
            return false;
        else
            return true;
    }
}
