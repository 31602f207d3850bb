/*
 * Builds the dynamic-ui state changes and read helpers as Clojure functions bound to vars in the
 * nornerio.dynamic-ui namespace. record-effect reduces one keyed db collection with an updater,
 * drops the ids it reports as dead, and writes sort indexes for its top ids, yielding a [:db/assoc
 * key value] effect. clear-invalid-entity runs record-effect over the :dynamic-ui and
 * :dynamic-entity collections and wraps any non-nil effects under :db-tx. on-input-end-edit is a
 * multimethod keyed on :end-edit-id whose default method stores the edited text at its data path.
 * The eval classes must run in their numbered order, because later ones resolve vars and the
 * multimethod that earlier ones bind.
 */
using System;
using System.Collections;
using clojure.lang;
using Keyword = clojure.lang.Keyword;
using RT = clojure.lang.RT;
using Symbol = clojure.lang.Symbol;
using Util = clojure.lang.Util;
using Var = clojure.lang.Var;

/// <summary>
/// Three-argument function bound to record-effect; it returns nil when the updater reduction
/// reports no changes.
/// </summary>
public class RecordEffectFunction : AFunction {
    internal static Keyword StartLineKeyword;
    internal static Keyword SourceSpanKeyword;
    internal static Keyword ElseKeyword;
    internal static Keyword EndColumnKeyword;
    internal static Keyword DeadIdsKeyword;
    internal static Keyword ColumnKeyword;
    internal static Keyword DbAssocKeyword;
    internal static Keyword LineKeyword;
    internal static Keyword UiKeyword;
    internal static Keyword EndAtKeyword;
    internal static Keyword EndLineKeyword;
    internal static Keyword StartColumnKeyword;
    internal static Keyword SortIndexKeyword;
    internal static Keyword DynamicUiKeyword;
    internal static Keyword TopIdsKeyword;
    /// <summary>
    /// Each Var is resolved once here, but every call reads getRawRoot, so a later rebinding of a
    /// var's root is seen by the next call.
    /// </summary>
    internal static Var EqualsVar;
    internal static Var IncVar;
    internal static Var ConsVar;
    internal static Var ValVar;
    internal static Var MaxVar;
    internal static Var NthVar;
    internal static Var FilterVar;
    internal static Var LessThanVar;
    internal static Var IsSeqVar;
    internal static Var UpdateVar;
    internal static Var DissocVar;
    internal static Var MapVar;
    internal static Var ReduceVar;
    internal static Var ComposeVar;
    internal static Var ApplyVar;
    internal static Var IsSomeVar;
    internal static Var ConjVar;
    internal static Var SeqVar;
    internal static Var WriteSortIndexVar;
    static RecordEffectFunction() {
        {
            StartLineKeyword = Keyword.intern(null, "start-line");
            SourceSpanKeyword = Keyword.intern(null, "source-span");
            ElseKeyword = Keyword.intern(null, "else");
            EndColumnKeyword = Keyword.intern(null, "end-column");
            DeadIdsKeyword = Keyword.intern(null, "dead-ids");
            ColumnKeyword = Keyword.intern(null, "column");
            DbAssocKeyword = Keyword.intern("db", "assoc");
            LineKeyword = Keyword.intern(null, "line");
            UiKeyword = Keyword.intern(null, "ui");
            EndAtKeyword = Keyword.intern(null, "end-at");
            EndLineKeyword = Keyword.intern(null, "end-line");
            StartColumnKeyword = Keyword.intern(null, "start-column");
            SortIndexKeyword = Keyword.intern(null, "sort-index");
            DynamicUiKeyword = Keyword.intern(null, "dynamic-ui");
            TopIdsKeyword = Keyword.intern(null, "top-ids");
            EqualsVar = RT.var("clojure.core", "=");
            IncVar = RT.var("clojure.core", "inc");
            ConsVar = RT.var("clojure.core", "cons");
            ValVar = RT.var("clojure.core", "val");
            MaxVar = RT.var("clojure.core", "max");
            NthVar = RT.var("clojure.core", "nth");
            FilterVar = RT.var("clojure.core", "filter");
            LessThanVar = RT.var("clojure.core", "<");
            IsSeqVar = RT.var("clojure.core", "seq?");
            UpdateVar = RT.var("clojure.core", "update");
            DissocVar = RT.var("clojure.core", "dissoc");
            MapVar = RT.var("clojure.core", "map");
            ReduceVar = RT.var("clojure.core", "reduce");
            ComposeVar = RT.var("clojure.core", "comp");
            ApplyVar = RT.var("clojure.core", "apply");
            IsSomeVar = RT.var("clojure.core", "some?");
            ConjVar = RT.var("clojure.core", "conj");
            SeqVar = RT.var("clojure.core", "seq");
            WriteSortIndexVar = RT.var("nornerio.dynamic-ui", "write-sort-index");
        }
    }
    public RecordEffectFunction() {
    }
    /// <summary>
    /// Takes the collection stored under dbKey in ctx, asks an updater which entries changed,
    /// removes the dead ids, gives the top ids sort indexes placed after the highest existing one,
    /// and returns a :db/assoc effect for dbKey.
    /// </summary>
    public override Object invoke(Object ctx, Object time, Object dbKey) {
        object entries = RT.get(ctx, dbKey);
        // A fresh updater per call carries this call's time and key, so no state is shared between
        // invocations.
        UiTreeUpdater updater = new UiTreeUpdater();
        updater.time = time;
        updater.CurrentNamespace = dbKey;
        // Reduces with a nil initial accumulator, so the updater sees nil on its first step; if
        // entries is nil or empty the updater is never called and the result is nil.
        object changes = ((IFn)ReduceVar.getRawRoot()).invoke(updater.withMeta(RT.mapUniqueKeys(LineKeyword, 41, ColumnKeyword, 15, SourceSpanKeyword, RT.mapUniqueKeys(StartLineKeyword, 41, StartColumnKeyword, 15, EndLineKeyword, 52, EndColumnKeyword, 27))), null, entries);
        object effect;
        // Clojure truthiness: both nil and false mean no change, and the function then returns nil
        // rather than an effect.
        if (!(changes is bool ? (bool)changes : changes != null)) {
            effect = null;
        } else {
            object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(changes);
            // A seq result is read as alternating keys and values and turned into a hash map, so
            // the updater may return either a map or such a seq.
            object changeMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(changes)) : changes;
            object deadIds = RT.get(changeMap, DeadIdsKeyword);
            object topIds = RT.get(changeMap, TopIdsKeyword);
            // apply dissoc with a nil deadIds reduces to (dissoc entries), which returns entries
            // unchanged.
            object remaining = ((IFn)ApplyVar.getRawRoot()).invoke(DissocVar.getRawRoot(), entries, deadIds);
            // The next sort index is one past the largest :sort-index found under :ui of the
            // remaining values; comp runs right to left, so val is applied first, then :ui, then
            // :sort-index. Entries without an index are filtered out and 0 is consed on, so apply
            // max never gets an empty list. Example: indexes 2, 5 and one missing give max(0, 2,
            // 5) = 5, so the next index is 6; with no indexes it is 1.
            object updated = (topIds is bool ? (bool)topIds : topIds != null)
                ? ((IFn)WriteSortIndexVar.getRawRoot()).invoke(remaining, topIds,
                    ((IFn)IncVar.getRawRoot()).invoke(
                        ((IFn)ApplyVar.getRawRoot()).invoke(MaxVar.getRawRoot(),
                            ((IFn)ConsVar.getRawRoot()).invoke(0L,
                                ((IFn)FilterVar.getRawRoot()).invoke(IsSomeVar.getRawRoot(),
                                    ((IFn)MapVar.getRawRoot()).invoke(((IFn)ComposeVar.getRawRoot()).invoke(SortIndexKeyword, UiKeyword, ValVar.getRawRoot()), remaining))))))
                : remaining;
            // The effect is a three-element vector of the :db/assoc keyword, the key and the
            // pruned, re-indexed collection.
            effect = RT.vector(DbAssocKeyword, dbKey, updated);
        }
        return effect;
    }
    /// <summary>
    /// Only arity 3 is reported as supported.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 3) {
            return false;
        }
        return true;
    }
}
namespace nornerio {
    public static class dynamic_ui_expr_4 {
        public static void eval() {
            Var recordEffect = RT.var("nornerio.dynamic-ui", "record-effect");
            // Binds a new instance as the root of record-effect, replacing any root it had before.
            recordEffect.bindRoot(new RecordEffectFunction());
            // Marks the var private and attaches its ctx, time and db-key arglist plus
            // source-position metadata.
            recordEffect.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "private"), true, Keyword.intern(null, "arglists"), PersistentList.create(new ArrayList(new object[] { RT.vector(Symbol.intern(null, "ctx"), Symbol.intern(null, "time"), Symbol.intern(null, "db-key")) })), Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 37, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 66, Keyword.intern(null, "end-column"), 39), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 37, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/dynamic-ui-master/src/nornerio/dynamic_ui.clj"));
        }
    }
}
/// <summary>
/// Two-argument function bound to clear-invalid-entity, combining the record-effect results for
/// both dynamic collections.
/// </summary>
public class ClearInvalidEntityFunction : AFunction {
    internal static Keyword TimeKeyword;
    internal static Keyword DynamicEntityKeyword;
    internal static Keyword DbTxKeyword;
    internal static Keyword DynamicUiKeyword;
    internal static Var FilterVar;
    internal static Var RecordEffectVar;
    internal static Var IsSeqVar;
    internal static Var MapVar;
    internal static Var PartialVar;
    internal static Var NotEmptyVar;
    internal static Var IsSomeVar;
    internal static Var SeqVar;
    static ClearInvalidEntityFunction() {
        {
            TimeKeyword = Keyword.intern(null, "time");
            DynamicEntityKeyword = Keyword.intern(null, "dynamic-entity");
            DbTxKeyword = Keyword.intern(null, "db-tx");
            DynamicUiKeyword = Keyword.intern(null, "dynamic-ui");
            FilterVar = RT.var("clojure.core", "filter");
            RecordEffectVar = RT.var("nornerio.dynamic-ui", "record-effect");
            IsSeqVar = RT.var("clojure.core", "seq?");
            MapVar = RT.var("clojure.core", "map");
            PartialVar = RT.var("clojure.core", "partial");
            NotEmptyVar = RT.var("clojure.core", "not-empty");
            IsSomeVar = RT.var("clojure.core", "some?");
            SeqVar = RT.var("clojure.core", "seq");
        }
    }
    public ClearInvalidEntityFunction() {
    }
    public override Object invoke(Object context, Object options) {
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(options);
        // Mirrors {:keys [time]} destructuring: a seq of keys and values is first turned into a
        // map, so the function takes either form.
        object args = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(options)) : options;
        object time = RT.get(args, TimeKeyword);
        // Calls record-effect once for :dynamic-ui and once for :dynamic-entity, keeping the
        // results in that order; nil results are dropped, and not-empty turns an empty result into
        // nil. The sequence is lazy, so record-effect runs when it is consumed.
        object effects = ((IFn)NotEmptyVar.getRawRoot()).invoke(((IFn)FilterVar.getRawRoot()).invoke(IsSomeVar.getRawRoot(), ((IFn)MapVar.getRawRoot()).invoke(((IFn)PartialVar.getRawRoot()).invoke(RecordEffectVar.getRawRoot(), context, time), RT.vector(DynamicUiKeyword, DynamicEntityKeyword))));
        object result;
        if (!(effects is bool ? (bool)effects : effects != null)) {
            result = null;
        } else {
            // Example: if only :dynamic-ui changed, the result is {:db-tx ([:db/assoc :dynamic-ui
            // ...])}.
            result = RT.mapUniqueKeys(DbTxKeyword, effects);
        }

        return result;
    }
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
namespace nornerio {
    public static class dynamic_ui_expr_5 {
        public static void eval() {
            Var clearInvalidEntity = RT.var("nornerio.dynamic-ui", "clear-invalid-entity");
            clearInvalidEntity.bindRoot(new ClearInvalidEntityFunction());
            clearInvalidEntity.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new ArrayList(new object[] { RT.vector(Symbol.intern(null, "context"), RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "time")))) })), Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 68, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 74, Keyword.intern(null, "end-column"), 21), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 68, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/dynamic-ui-master/src/nornerio/dynamic_ui.clj"));
        }
    }
    public static class dynamic_ui_expr_6 {
        public static void eval() {
            Var sortUi = RT.var("nornerio.dynamic-ui", "sort-ui");
            // sort-ui takes one collection and sorts it by the two-element vector [sort-index
            // start-at] read from each item's :ui. Clojure's compare puts nil before any number,
            // so items without a sort index come first, and ties on index are settled by
            // :start-at.
            sortUi.bindRoot(((IFn)RT.var("clojure.core", "partial").getRawRoot()).invoke(RT.var("clojure.core", "sort-by").getRawRoot(), ((IFn)RT.var("clojure.core", "comp").getRawRoot()).invoke(((IFn)RT.var("clojure.core", "juxt").getRawRoot()).invoke(Keyword.intern(null, "sort-index"), Keyword.intern(null, "start-at")), Keyword.intern(null, "ui"))));
            sortUi.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 76, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 76, Keyword.intern(null, "end-column"), 72), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 76, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/dynamic-ui-master/src/nornerio/dynamic_ui.clj"));
        }
    }
}
/// <summary>
/// Dispatch function for the on-input-end-edit multimethod; it ignores the context.
/// </summary>
public class EndEditDispatchFunction : AFunction {
    internal static Keyword EndEditIdKeyword;
    static EndEditDispatchFunction() {
        {
            EndEditIdKeyword = Keyword.intern(null, "end-edit-id");
        }
    }
    public EndEditDispatchFunction() {
    }
    public override Object invoke(Object context, Object _event) {
        // The event's :end-edit-id is the dispatch value; an event without it dispatches on nil
        // and falls to the :default method unless nil has its own method.
        return EndEditIdKeyword.invoke(_event);
    }
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
namespace nornerio {
    public static class dynamic_ui_expr_7 {
        public static void eval() {
            Var endEditVar = RT.var("nornerio.dynamic-ui", "on-input-end-edit");
            endEditVar.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/dynamic-ui-master/src/nornerio/dynamic_ui.clj"));
            bool hasRoot = endEditVar.hasRoot();
            // A new multimethod is created only if the var has no root or its root is not a
            // MultiFn, so running this again keeps the methods already added.
            if (!hasRoot ? true : !(endEditVar.deref() is MultiFn)) {
                Var multiVar = RT.var("nornerio.dynamic-ui", "on-input-end-edit");
                // Sets :default as the default dispatch value and uses the global hierarchy for
                // isa? matching of dispatch values.
                multiVar.bindRoot(new MultiFn("on-input-end-edit", (IFn)new EndEditDispatchFunction().withMeta(RT.mapUniqueKeys(Keyword.intern(null, "line"), 78, Keyword.intern(null, "column"), 30, Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 78, Keyword.intern(null, "start-column"), 30, Keyword.intern(null, "end-line"), 78, Keyword.intern(null, "end-column"), 64))), Keyword.intern(null, "default"), (IRef)RT.var("clojure.core", "global-hierarchy")));
                multiVar.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/dynamic-ui-master/src/nornerio/dynamic_ui.clj"));
            }
        }
    }
}
/// <summary>
/// Default on-input-end-edit method, which writes the entered text into the db at the event's data
/// path.
/// </summary>
public class InputEndEditDefaultFunction : AFunction {
    internal static Keyword DataPathKeyword;
    internal static Keyword InputTextKeyword;
    internal static Keyword DbAssocInKeyword;
    internal static Keyword DbTxKeyword;
    internal static Keyword DataVerifyKeyword;
    internal static Var RePatternVar;
    internal static Var IsSeqVar;
    internal static Var SeqVar;
    internal static Var ReMatchesVar;
    static InputEndEditDefaultFunction() {
        {
            DataPathKeyword = Keyword.intern(null, "data-path");
            InputTextKeyword = Keyword.intern(null, "input-text");
            DbAssocInKeyword = Keyword.intern("db", "assoc-in");
            DbTxKeyword = Keyword.intern(null, "db-tx");
            DataVerifyKeyword = Keyword.intern(null, "data-verify");
            RePatternVar = RT.var("clojure.core", "re-pattern");
            IsSeqVar = RT.var("clojure.core", "seq?");
            SeqVar = RT.var("clojure.core", "seq");
            ReMatchesVar = RT.var("clojure.core", "re-matches");
        }
    }
    public InputEndEditDefaultFunction() {
    }
    public override Object invoke(Object context, Object _event) {
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(_event);
        // Accepts the event as a map or as a seq of alternating keys and values, the same way as
        // the other destructuring functions here.
        object args = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(_event)) : _event;
        object dataPath = RT.get(args, DataPathKeyword);
        object inputText = RT.get(args, InputTextKeyword);
        object dataVerify = RT.get(args, DataVerifyKeyword);
        object result;
        // Without a truthy :data-path nothing can be written, so the method returns nil and no
        // transaction is produced.
        if (!(dataPath is bool ? (bool)dataPath : dataPath != null)) {
            result = null;
        } else {
            // When :data-verify is absent every input passes; otherwise it is compiled as a regex
            // and must match the whole text, because re-matches returns nil for a partial match.
            object verified = Util.identical(dataVerify, null) ? (object)true : ((IFn)ReMatchesVar.getRawRoot()).invoke(((IFn)RePatternVar.getRawRoot()).invoke(dataVerify), inputText);
            // Failed verification stores nil at the path instead of leaving the old value.
            // Example: pattern "\d+" with input "12a" has no full match, so nil is written; input
            // "12" is written as-is.
            object value = (verified is bool ? (bool)verified : verified != null) ? inputText : null;
            // The transaction list always holds exactly one :db/assoc-in step.
            result = RT.mapUniqueKeys(DbTxKeyword, RT.vector(RT.vector(DbAssocInKeyword, dataPath, value)));
        }

        return result;
    }
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
namespace nornerio {
    /// <summary>
    /// Needs dynamic_ui_expr_7 to have run first, since the cast to MultiFn fails if the var's root
    /// is anything else.
    /// </summary>
    public static class dynamic_ui_expr_8 {
        public static void eval() {
            ((MultiFn)RT.var("nornerio.dynamic-ui", "on-input-end-edit").getRawRoot()).addMethod(Keyword.intern(null, "default"), new InputEndEditDefaultFunction());
        }
    }
}
/// <summary>
/// Two-argument lookup that ignores its query and reads :dynamic-ui through the state's :db-kv.
/// </summary>
public class DynamicUiLookup : AFunction {
    internal static Keyword DbKvKeyword;
    internal static Keyword DynamicUiKeyword;
    static DynamicUiLookup() {
        DbKvKeyword = Keyword.intern(null, "db-kv");
        DynamicUiKeyword = Keyword.intern(null, "dynamic-ui");
    }
    public DynamicUiLookup() {
    }
    public override Object invoke(Object state, Object query) {
        object dbKv = RT.get(state, DbKvKeyword);
        // :db-kv is called as a function, so it must be a map, keyword or function; if it is
        // missing the cast gives null and the call throws.
        return ((IFn)dbKv).invoke(DynamicUiKeyword);
    }
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// One-argument selector that destructures :db-kv from a map or key/value seq and returns it
/// wrapped in a one-element vector.
/// </summary>
public class DbKvVectorSelector : AFunction {
    internal static Keyword DbKvKeyword;
    internal static Var IsSeqVar;
    internal static Var SeqVar;
    static DbKvVectorSelector() {
        DbKvKeyword = Keyword.intern(null, "db-kv");
        IsSeqVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }
    public DbKvVectorSelector() {
    }
    /// <summary>
    /// The vector is built even when :db-kv is absent, giving [nil].
    /// </summary>
    public override APersistentVector invokeTyped(object input) {
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(input);
        object args = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(input)) : input;
        object dbKv = RT.get(args, DbKvKeyword);
        return (APersistentVector)RT.vector(dbKv);
    }
    public override Object invoke(Object input) {
        return invokeTyped(input);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Two-argument function that returns the values of the state's :dynamic-ui collection ordered by
/// sort-ui, ignoring the query.
/// </summary>
public class SortedUiValues : AFunction {
    internal static Keyword DynamicUiKeyword;
    internal static Var ValsVar;
    internal static Var SortUiVar;
    static SortedUiValues() {
        DynamicUiKeyword = Keyword.intern(null, "dynamic-ui");
        ValsVar = RT.var("clojure.core", "vals");
        SortUiVar = RT.var("nornerio.dynamic-ui", "sort-ui");
    }
    public SortedUiValues() {
    }
    public override Object invoke(Object state, Object query) {
        object dynamicUi = RT.get(state, DynamicUiKeyword);
        // Keys are dropped by vals; a missing collection gives vals of nil, which sort-ui turns
        // into an empty sequence.
        return ((IFn)SortUiVar.getRawRoot()).invoke(((IFn)ValsVar.getRawRoot()).invoke(dynamicUi));
    }
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// One-argument selector that returns the input's :dynamic-ui inside a one-element vector,
/// accepting a map or key/value seq.
/// </summary>
public class DynamicUiVectorSelector : AFunction {
    internal static Keyword DynamicUiKeyword;
    internal static Var IsSeqVar;
    internal static Var SeqVar;
    static DynamicUiVectorSelector() {
        DynamicUiKeyword = Keyword.intern(null, "dynamic-ui");
        IsSeqVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }
    public DynamicUiVectorSelector() {
    }
    public override APersistentVector invokeTyped(object input) {
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(input);
        object args = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(input)) : input;
        object dynamicUi = RT.get(args, DynamicUiKeyword);
        return (APersistentVector)RT.vector(dynamicUi);
    }
    public override Object invoke(Object input) {
        return invokeTyped(input);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Same shape as DynamicUiLookup, but it asks the state's :db-kv for :dynamic-entity.
/// </summary>
public class DynamicEntityLookup : AFunction {
    internal static Keyword DbKvKeyword;
    internal static Keyword DynamicEntityKeyword;
    static DynamicEntityLookup() {
        DbKvKeyword = Keyword.intern(null, "db-kv");
        DynamicEntityKeyword = Keyword.intern(null, "dynamic-entity");
    }
    public DynamicEntityLookup() {
    }
    public override Object invoke(Object state, Object query) {
        object dbKv = RT.get(state, DbKvKeyword);
        return ((IFn)dbKv).invoke(DynamicEntityKeyword);
    }
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Behaves like DbKvVectorSelector: it returns [db-kv] taken from a map or key/value seq input.
/// </summary>
public class DbKvVectorWrapper : AFunction {
    internal static Keyword DbKvKeyword;
    internal static Var IsSeqVar;
    internal static Var SeqVar;
    static DbKvVectorWrapper() {
        DbKvKeyword = Keyword.intern(null, "db-kv");
        IsSeqVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }
    public DbKvVectorWrapper() {
    }
    public override APersistentVector invokeTyped(object input) {
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(input);
        object args = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(input)) : input;
        object dbKv = RT.get(args, DbKvKeyword);
        return (APersistentVector)RT.vector(dbKv);
    }
    public override Object invoke(Object input) {
        return invokeTyped(input);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Two-argument function returning the values of the state's :dynamic-entity collection, ignoring
/// the query.
/// </summary>
public class DynamicEntityValues : AFunction {
    internal static Keyword DynamicEntityKeyword;
    internal static Var ValsVar;
    static DynamicEntityValues() {
        DynamicEntityKeyword = Keyword.intern(null, "dynamic-entity");
        ValsVar = RT.var("clojure.core", "vals");
    }
    public DynamicEntityValues() {
    }
    public override Object invoke(Object state, Object query) {
        object dynamicEntity = RT.get(state, DynamicEntityKeyword);
        // Unlike SortedUiValues no sort is applied, so the order is whatever the collection's vals
        // produces.
        return ((IFn)ValsVar.getRawRoot()).invoke(dynamicEntity);
    }
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// One-argument selector that returns the input's :dynamic-entity inside a one-element vector,
/// accepting a map or key/value seq.
/// </summary>
public class DynamicEntityVector : AFunction {
    internal static Keyword DynamicEntityKeyword;
    internal static Var IsSeqVar;
    internal static Var SeqVar;
    static DynamicEntityVector() {
        DynamicEntityKeyword = Keyword.intern(null, "dynamic-entity");
        IsSeqVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }
    public DynamicEntityVector() {
    }
    public override APersistentVector invokeTyped(object input) {
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(input);
        object args = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(input)) : input;
        object dynamicEntity = RT.get(args, DynamicEntityKeyword);
        return (APersistentVector)RT.vector(dynamicEntity);
    }
    public override Object invoke(Object input) {
        return invokeTyped(input);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
