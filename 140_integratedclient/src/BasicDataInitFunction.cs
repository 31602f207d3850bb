/*
 * Decides whether the game field list must be fetched. If so, it returns {:hyperlink/type
 * :hyperlink.type/data-sync, :data-sync [pull]} describing one fields-by-types pull; otherwise it
 * returns null. The first argument supplies the current game field, all entrances and a
 * zero-argument client-info function, and the second carries an optional :force flag. The pull
 * pattern is read from the field-pull var at call time, so that var must be bound before a pull is
 * built.
 */
using clojure.lang;

public class BasicDataInitFunction : AFunction {
    /// <summary>
    /// Interned once. Qualified keywords such as :pullable/with and :op-id/fields-by-types form the
    /// request, and plain ones are looked up in the arguments.
    /// </summary>
    internal static Keyword HyperlinkTypeKey;
    internal static Keyword FieldsByTypesOpIdKey;
    internal static Keyword GameTypesKey;
    internal static Keyword ForceKey;
    internal static Keyword PullableWithKey;
    internal static Keyword ClientInfoForFieldKey;
    internal static Keyword DataSyncHyperlinkKey;
    internal static Keyword DataSyncKey;
    internal static Keyword AllEntrancesKey;
    internal static Keyword PullablePullKey;
    internal static Keyword GameFieldKey;
    internal static Keyword OpIdKey;
    /// <summary>
    /// Core functions and the field-pull pattern are reached through their vars' root values on
    /// each call.
    /// </summary>
    internal static Var NotVar;
    internal static Var FilterVar;
    internal static Var SeqPredicateVar;
    internal static Var FieldPullVar;
    internal static Var NotEmptyVar;
    internal static Var SomePredicateVar;
    internal static Var SeqVar;
    internal static Var MergeVar;
    static BasicDataInitFunction() {
        HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
        FieldsByTypesOpIdKey = Keyword.intern("op-id", "fields-by-types");
        GameTypesKey = Keyword.intern("game", "types");
        ForceKey = Keyword.intern((string)null, "force");
        PullableWithKey = Keyword.intern("pullable", "with");
        ClientInfoForFieldKey = Keyword.intern((string)null, "f-client-info-for-field");
        DataSyncHyperlinkKey = Keyword.intern("hyperlink.type", "data-sync");
        DataSyncKey = Keyword.intern((string)null, "data-sync");
        AllEntrancesKey = Keyword.intern("design", "all-entrances");
        PullablePullKey = Keyword.intern("pullable", "pull");
        GameFieldKey = Keyword.intern((string)null, "game-field");
        OpIdKey = Keyword.intern((string)null, "op-id");
        NotVar = RT.var("clojure.core", "not");
        FilterVar = RT.var("clojure.core", "filter");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        FieldPullVar = RT.var("nornerio.integrated-client.design.sync-basic-data-after-auth", "field-pull");
        NotEmptyVar = RT.var("clojure.core", "not-empty");
        SomePredicateVar = RT.var("clojure.core", "some?");
        SeqVar = RT.var("clojure.core", "seq");
        MergeVar = RT.var("clojure.core", "merge");
    }
    public BasicDataInitFunction() {
    }
    /// <summary>
    /// Either argument may be a map or a seq of key/value pairs. A seq is turned into a hash map
    /// first.
    /// </summary>
    public override object invoke(object context, object options) {
        object contextIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(context);
        object contextMap = (contextIsSeq is bool ? (bool)contextIsSeq : contextIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)context)) : context;
        object gameField = RT.get(contextMap, GameFieldKey);
        object allEntrances = RT.get(contextMap, AllEntrancesKey);
        object clientInfoForField = RT.get(contextMap, ClientInfoForFieldKey);
        object optionsIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(options);
        object optionsMap = (optionsIsSeq is bool ? (bool)optionsIsSeq : optionsIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)options)) : options;
        object force = RT.get(optionsMap, ForceKey);
        IFn notEmpty = (IFn)NotEmptyVar.getRawRoot();
        IFn filter = (IFn)FilterVar.getRawRoot();
        object somePredicate = SomePredicateVar.getRawRoot();
        object[] pulls = new object[1];
        object shouldPull;
        // A truthy :force always pulls; otherwise a pull happens only while :game-field is nil or
        // false. Example: force nil with a game field present gives false, and force true gives
        // true whatever the game field is.
        if (!(force is bool ? (bool)force : force != null)) {
            shouldPull = !(gameField is bool ? (bool)gameField : gameField != null) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
        } else {
            shouldPull = force;
        }
        // The pull merges {:game/types all-entrances} with the map returned by the client-info
        // function, and that function's keys win on conflict. The function is called only on this
        // branch, so it may be absent when no pull is needed. When pulling, a null function there
        // fails at the call.
        pulls[0] = (shouldPull is bool ? (bool)shouldPull : shouldPull != null) ? (APersistentMap)RT.mapUniqueKeys(new object[] {OpIdKey, FieldsByTypesOpIdKey, PullableWithKey, ((IFn)MergeVar.getRawRoot()).invoke((APersistentMap)RT.mapUniqueKeys(new object[] {GameTypesKey, allEntrances}), (object)((IFn)clientInfoForField).invoke()), PullablePullKey, FieldPullVar.getRawRoot()}) : null;
        // The one-slot vector holds nil when no pull is built. Filtering with some? drops the nil,
        // and not-empty turns the empty result into nil. Example: [nil] becomes nil, while [pull]
        // stays a one-element seq.
        object dataSync = notEmpty.invoke((object)filter.invoke(somePredicate, (APersistentVector)RT.vector(pulls)));
        APersistentMap result;
        // With no pull there is no request at all, so the caller gets null rather than an empty
        // :data-sync.
        if (!(dataSync is bool ? (bool)dataSync : dataSync != null)) {
            result = null;
        }
        else {
            result = (APersistentMap)RT.mapUniqueKeys(new object[] {HyperlinkTypeKey, DataSyncHyperlinkKey, DataSyncKey, dataSync});
        }
        return result;
    }
    /// <summary>
    /// Only the two-argument form is reported.
    /// </summary>
    public override bool HasArity(int arity) {
        switch (arity) {
            case 2 : {
                return true;
            }
            default : {
                return false;
            }
        }
    }
}
