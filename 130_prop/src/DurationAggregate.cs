/*
 * Computes a new :item/expired-at for an item from a store's :store/stop-type and
 * :entity/duration, then returns the item with only that key replaced. Stop types that name a
 * calendar unit start from utils/begin-of applied to :now and :zone-id. The absolute type uses the
 * duration itself as the expiry. Any other value, including a missing stop type, extends the
 * item's current expiry. The key argument is not read.
 */
using Keyword = clojure.lang.Keyword;
using Var = clojure.lang.Var;
using IFn = clojure.lang.IFn;
using ISeq = clojure.lang.ISeq;

public class DurationAggregate : global::clojure.lang.AFunction
{
    internal static readonly Keyword WithWeekKey;
    internal static readonly Keyword NowKey;
    internal static readonly Keyword WithHourKey;
    internal static readonly Keyword WithYearKey;
    internal static readonly Keyword DurationKey;
    internal static readonly Keyword ZoneIdKey;
    internal static readonly Keyword StopTypeKey;
    internal static readonly Keyword WithMinuteKey;
    internal static readonly Keyword WithDayKey;
    internal static readonly Keyword AbsoluteKey;
    internal static readonly Keyword WithSecondKey;
    internal static readonly Keyword ExpiredAtKey;
    internal static readonly Keyword WithMonthKey;
    internal static readonly Var AssocVar;
    internal static readonly Var SeqVar;
    internal static readonly Var BeginOfVar;
    internal static readonly Var PlusVar;
    internal static readonly Var IsSeqVar;

    static DurationAggregate() {
        WithWeekKey = global::clojure.lang.Keyword.intern("time.type", "with-week");
        NowKey = global::clojure.lang.Keyword.intern((string)null, "now");
        WithHourKey = global::clojure.lang.Keyword.intern("time.type", "with-hour");
        WithYearKey = global::clojure.lang.Keyword.intern("time.type", "with-year");
        DurationKey = global::clojure.lang.Keyword.intern("entity", "duration");
        ZoneIdKey = global::clojure.lang.Keyword.intern((string)null, "zone-id");
        StopTypeKey = global::clojure.lang.Keyword.intern("store", "stop-type");
        WithMinuteKey = global::clojure.lang.Keyword.intern("time.type", "with-minute");
        WithDayKey = global::clojure.lang.Keyword.intern("time.type", "with-day");
        AbsoluteKey = global::clojure.lang.Keyword.intern("time.type", "absolute");
        WithSecondKey = global::clojure.lang.Keyword.intern("time.type", "with-second");
        ExpiredAtKey = global::clojure.lang.Keyword.intern("item", "expired-at");
        WithMonthKey = global::clojure.lang.Keyword.intern("time.type", "with-month");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        BeginOfVar = clojure.lang.RT.var("nornerio.prop.utils", "begin-of");
        PlusVar = clojure.lang.RT.var("clojure.core", "+");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
    }

    public DurationAggregate() {}

    public override object invoke(object context, object item, object store, object key) {
        object isContextSeq = (((IFn)IsSeqVar.getRawRoot()).invoke(context));
        // Context and store may arrive as seqs of alternating keys and values. These are turned
        // into hash maps before lookup, and other values are used as they are.
        object contextMap = ((isContextSeq is bool ? (bool)isContextSeq : isContextSeq != null) ? (clojure.lang.PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)context))) : context);
        object now = clojure.lang.RT.get(contextMap, (object)NowKey);
        object zoneId = clojure.lang.RT.get(contextMap, (object)ZoneIdKey);
        object isStoreSeq = (((IFn)IsSeqVar.getRawRoot()).invoke(store));
        object storeMap = ((isStoreSeq is bool ? (bool)isStoreSeq : isStoreSeq != null) ? (clojure.lang.PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)store))) : store);
        object stopType = clojure.lang.RT.get(storeMap, (object)StopTypeKey);
        object duration = clojure.lang.RT.get(storeMap, (object)DurationKey);
        object expiredAt;
        // Keywords are interned, so comparing them by reference with == matches equal keywords.
        // For any of the seven with-* types, the value that utils/begin-of returns for the stop
        // type, now and zone id has the duration added to it with clojure.core +.
        if (stopType == (object)WithYearKey || stopType == (object)WithMonthKey || stopType == (object)WithWeekKey || stopType == (object)WithDayKey
            || stopType == (object)WithHourKey || stopType == (object)WithMinuteKey || stopType == (object)WithSecondKey)
            expiredAt = ((IFn)PlusVar.getRawRoot()).invoke((object)((IFn)BeginOfVar.getRawRoot()).invoke(stopType, now, zoneId), duration);
        else if (stopType == (object)AbsoluteKey)
            expiredAt = duration;
        else
            expiredAt = ((IFn)PlusVar.getRawRoot()).invoke((object)((IFn)ExpiredAtKey).invoke(item), duration);
        // Fallback example: an item with :item/expired-at 100 and duration 50 gets 150. This
        // branch needs a numeric expiry already on the item, which MakeItem, for instance, sets to
        // now. Every other key of the item is kept as it was.
        return ((IFn)AssocVar.getRawRoot()).invoke(item, (object)ExpiredAtKey, expiredAt);
    }

    /// <summary>
    /// Accepts only four arguments.
    /// </summary>
    public override bool HasArity(int k) {
        if(k != 4)
            return false;

        return true;
    }
}
