/*
 * Builds the view maps for a field-queue screen as ClojureCLR function objects. Field maps become
 * field views that carry hyperlink actions, entrance maps become lighter entrance views, and a
 * game entry becomes a game view whose content mixes both, sorted by :sort-index.
 * SelectionBridgeView then attaches a bridge-view on-click to a game view. The functions reach
 * each other and clojure.core through Var roots read at every call, so every var used must have a
 * root binding before the first call. The eval classes bind field->field-view,
 * entrance->field-view and is-entrances?. GameQueueViewBuilder, GameTypeEquals and
 * SelectionBridgeView read instance fields that none of the code here assigns.
 */
using clojure.lang;

/// <summary>
/// Turns one field into a field-view map of type :field, whose hyperlink actions (click, select,
/// unselect, delete, no-wuxing) all name the field's :field/id.
/// </summary>
public class FieldToFieldView : AFunction
{
    /// <summary>
    /// Keywords interned once in the static constructor and shared by every call; they serve both
    /// as keys and as values in the maps built below.
    /// </summary>
    internal static Keyword ReplaceStrategyMode;
    internal static Keyword BridgeViewIdKey;
    internal static Keyword BridgeViewHyperlinkType;
    internal static Keyword HyperlinkTypeKey;
    internal static Keyword StrategyTargetKey;
    internal static Keyword FieldIdsKey;
    internal static Keyword OnNoWuxingKey;
    internal static Keyword RechargeGuideBridgeViewId;
    internal static Keyword StrategyModeKey;
    internal static Keyword ShowSelectionKey;
    internal static Keyword GameQueueStrategyHyperlinkType;
    internal static Keyword FieldKey;
    internal static Keyword TypeKey;
    internal static Keyword OnDeleteKey;
    internal static Keyword ShowFieldKey;
    internal static Keyword OnClickKey;
    internal static Keyword FieldPriorityKey;
    internal static Keyword ReadyToFireStrategyTarget;
    internal static Keyword GameQueueHyperlinkType;
    internal static Keyword OnSelectKey;
    internal static Keyword FieldGlobalQueueKey;
    internal static Keyword InsertStrategyMode;
    internal static Keyword SortIndexKey;
    internal static Keyword OnUnselectKey;
    internal static Keyword RemoveStrategyMode;
    internal static Keyword GameEntranceBridgeViewId;
    internal static Keyword FieldIdKey;
    /// <summary>
    /// Vars are resolved once here, but their roots are read with getRawRoot on each call, so a
    /// later rebinding of a root is seen by the next call.
    /// </summary>
    internal static Var FieldSortIndexVar;
    internal static Var SeqPredicateVar;
    internal static Var SeqVar;

    static FieldToFieldView()
    {
        ReplaceStrategyMode = Keyword.intern("strategy-mode", "replace");
        BridgeViewIdKey = Keyword.intern((string)null, "bridge-view-id");
        BridgeViewHyperlinkType = Keyword.intern("hyperlink.type", "bridge-view");
        HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
        StrategyTargetKey = Keyword.intern((string)null, "strategy-target");
        FieldIdsKey = Keyword.intern("field", "ids");
        OnNoWuxingKey = Keyword.intern((string)null, "on-no-wuxing");
        RechargeGuideBridgeViewId = Keyword.intern("bridge-view-id", "recharge-guide");
        StrategyModeKey = Keyword.intern((string)null, "strategy-mode");
        ShowSelectionKey = Keyword.intern((string)null, "show-selection");
        GameQueueStrategyHyperlinkType = Keyword.intern("hyperlink.type", "game-queue-strategy");
        FieldKey = Keyword.intern((string)null, "field");
        TypeKey = Keyword.intern((string)null, "type");
        OnDeleteKey = Keyword.intern((string)null, "on-delete");
        ShowFieldKey = Keyword.intern((string)null, "show-field");
        OnClickKey = Keyword.intern((string)null, "on-click");
        FieldPriorityKey = Keyword.intern("field", "priority");
        ReadyToFireStrategyTarget = Keyword.intern("strategy-target", "ready-to-fire");
        GameQueueHyperlinkType = Keyword.intern("hyperlink.type", "game-queue");
        OnSelectKey = Keyword.intern((string)null, "on-select");
        FieldGlobalQueueKey = Keyword.intern("field", "global-queue?");
        InsertStrategyMode = Keyword.intern("strategy-mode", "insert");
        SortIndexKey = Keyword.intern((string)null, "sort-index");
        OnUnselectKey = Keyword.intern((string)null, "on-unselect");
        RemoveStrategyMode = Keyword.intern("strategy-mode", "remove");
        GameEntranceBridgeViewId = Keyword.intern("bridge-view-id", "game-entrance");
        FieldIdKey = Keyword.intern("field", "id");
        FieldSortIndexVar = RT.var("nornerio.integrated-client.design.field-queue", "field-sort-index");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public FieldToFieldView()
    {
    }

    /// <summary>
    /// Destructures :field/id and :field/global-queue? from the argument and assembles the view;
    /// nothing is cached between calls.
    /// </summary>
    public override APersistentMap invokeTyped(object fieldArg)
    {
        // Map destructuring in Clojure style: a seq argument is read as alternating keys and
        // values, so (:field/id 5 :field/global-queue? true) becomes {:field/id 5,
        // :field/global-queue? true}; a map passes through unchanged.
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(fieldArg);
        // The "is bool ? value : != null" test is Clojure truthiness: only false and nil count as
        // false.
        object fieldMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)fieldArg)) : fieldArg;
        // The view's :field and the no-wuxing link carry this destructured map, not a raw seq
        // argument.
        object field = fieldMap;
        object id = RT.get(fieldMap, (object)FieldIdKey);
        object globalQueue = RT.get(fieldMap, (object)FieldGlobalQueueKey);
        // Opens the game-entrance bridge view with the selection shown; shared by the global-queue
        // click and by on-select.
        APersistentMap showSelectionLink = (APersistentMap)RT.mapUniqueKeys(new object[] { HyperlinkTypeKey, BridgeViewHyperlinkType, BridgeViewIdKey, GameEntranceBridgeViewId, ShowSelectionKey, Magic.Constants.True });
        // Opens the same bridge view with both the field and the selection hidden; used only by
        // the non-global click.
        APersistentMap hideAllLink = (APersistentMap)RT.mapUniqueKeys(new object[] { HyperlinkTypeKey, BridgeViewHyperlinkType, BridgeViewIdKey, GameEntranceBridgeViewId, ShowFieldKey, Magic.Constants.False, ShowSelectionKey, Magic.Constants.False });
        // A global-queue field's click replaces the ready-to-fire strategy and then shows the
        // selection. Any other field's click sends a plain game-queue replace and then hides the
        // bridge view. Both send the single id at priority 0, e.g. [{:field/id 5, :field/priority
        // 0}].
        APersistentVector onClick = (globalQueue is bool ? (bool)globalQueue : globalQueue != null)
            ? (APersistentVector)RT.vector(new object[]
            {
                (APersistentMap)RT.mapUniqueKeys(new object[] { HyperlinkTypeKey, GameQueueStrategyHyperlinkType, StrategyTargetKey, ReadyToFireStrategyTarget, StrategyModeKey, ReplaceStrategyMode, FieldIdsKey, (APersistentVector)RT.vector(new object[] { (APersistentMap)RT.mapUniqueKeys(new object[] { FieldIdKey, id, FieldPriorityKey, (object)0L }) }) }),
                showSelectionLink
            })
            : (APersistentVector)RT.vector(new object[]
            {
                (APersistentMap)RT.mapUniqueKeys(new object[] { HyperlinkTypeKey, GameQueueHyperlinkType, StrategyModeKey, ReplaceStrategyMode, FieldIdsKey, (APersistentVector)RT.vector(new object[] { (APersistentMap)RT.mapUniqueKeys(new object[] { FieldIdKey, id, FieldPriorityKey, (object)0L }) }) }),
                hideAllLink
            });
        // Priority sent with on-select, where both click actions send 0.
        long lowestPriority = 9999L;
        // Selecting inserts the field into the ready-to-fire strategy instead of replacing it,
        // then shows the selection.
        APersistentVector onSelect = (APersistentVector)RT.vector(new object[]
        {
            (APersistentMap)RT.mapUniqueKeys(new object[] { HyperlinkTypeKey, GameQueueStrategyHyperlinkType, StrategyTargetKey, ReadyToFireStrategyTarget, StrategyModeKey, InsertStrategyMode, FieldIdsKey, (APersistentVector)RT.vector(new object[] { (APersistentMap)RT.mapUniqueKeys(new object[] { FieldIdKey, id, FieldPriorityKey, (object)lowestPriority }) }) }),
            showSelectionLink
        });
        // Removal names only the id, with no priority. The same map is stored under both
        // :on-unselect and :on-delete, so those two actions stay identical.
        APersistentMap onUnselect = (APersistentMap)RT.mapUniqueKeys(new object[] { HyperlinkTypeKey, GameQueueStrategyHyperlinkType, StrategyTargetKey, ReadyToFireStrategyTarget, StrategyModeKey, RemoveStrategyMode, FieldIdsKey, (APersistentVector)RT.vector(new object[] { (APersistentMap)RT.mapUniqueKeys(new object[] { FieldIdKey, id }) }) });
        // Opens the recharge-guide bridge view and passes the whole destructured field along.
        APersistentMap onNoWuxing = (APersistentMap)RT.mapUniqueKeys(new object[] { HyperlinkTypeKey, BridgeViewHyperlinkType, BridgeViewIdKey, RechargeGuideBridgeViewId, FieldKey, field });
        // The sort index comes from field-sort-index applied to the destructured field.
        return (APersistentMap)RT.mapUniqueKeys(new object[]
        {
            TypeKey, FieldKey,
            FieldKey, field,
            SortIndexKey, ((IFn)FieldSortIndexVar.getRawRoot()).invoke(field),
            OnClickKey, onClick,
            OnSelectKey, onSelect,
            OnUnselectKey, onUnselect,
            OnDeleteKey, onUnselect,
            OnNoWuxingKey, onNoWuxing
        });
    }

    /// <summary>
    /// Untyped entry point; returns the same map as invokeTyped.
    /// </summary>
    public override object invoke(object fieldArg)
    {
        return invokeTyped(fieldArg);
    }

    /// <summary>
    /// Accepts exactly one argument; any other arity reports false.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

namespace nornerio.integrated_client.design
{
    public static class field_queue_expr_9
    {
        /// <summary>
        /// Binds the root of field-&gt;field-view to a fresh instance. Its metadata records
        /// arglists showing the {:field/keys [id global-queue?] :as field} destructuring, plus the
        /// source position and file.
        /// </summary>
        public static void eval()
        {
            Var definition = RT.var("nornerio.integrated-client.design.field-queue", "field->field-view");
            definition.bindRoot((object)new FieldToFieldView());
            definition.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[]
            {
                Keyword.intern((string)null, "arglists"), PersistentList.create(new object[] { (APersistentVector)RT.vector(new object[] { (APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern("field", "keys"), (APersistentVector)RT.vector(new object[] { Symbol.intern((string)null, "id"), Symbol.intern((string)null, "global-queue?") }), Keyword.intern((string)null, "as"), Symbol.intern((string)null, "field") }) }) }),
                Keyword.intern((string)null, "source-span"), (APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "start-line"), (object)112, Keyword.intern((string)null, "start-column"), (object)2, Keyword.intern((string)null, "end-line"), (object)151, Keyword.intern((string)null, "end-column"), (object)28 }),
                Keyword.intern((string)null, "column"), (object)2,
                Keyword.intern((string)null, "line"), (object)112,
                Keyword.intern((string)null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/field_queue.clj"
            }));
            return;
        }
    }
}

/// <summary>
/// Builds the small view used for entrance fields: their type, the field itself and its sort index,
/// with no hyperlink actions.
/// </summary>
public class EntranceToFieldView : AFunction
{
    internal static Keyword FieldValueKey;
    internal static Keyword TypeValueKey;
    internal static Keyword GameTypeFieldKey;
    internal static Keyword SortIndexValueKey;
    internal static Var FieldSortIndexVar;
    internal static Var SeqPredicateVar;
    internal static Var SeqVar;

    static EntranceToFieldView()
    {
        FieldValueKey = Keyword.intern((string)null, "field");
        TypeValueKey = Keyword.intern((string)null, "type");
        GameTypeFieldKey = Keyword.intern("field", "game-type");
        SortIndexValueKey = Keyword.intern((string)null, "sort-index");
        FieldSortIndexVar = RT.var("nornerio.integrated-client.design.field-queue", "field-sort-index");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public EntranceToFieldView()
    {
    }

    public override APersistentMap invokeTyped(object entranceArg)
    {
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(entranceArg);
        // Same seq-to-map destructuring as FieldToFieldView, so a seq of key/value pairs is
        // accepted as well as a map.
        object entranceMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)entranceArg)) : entranceArg;
        object entranceField = entranceMap;
        object gameType = RT.get(entranceMap, (object)GameTypeFieldKey);
        // :type is the game-type value itself, not a fixed keyword. For an entrance with
        // :field/game-type :help-entrance, the view is {:type :help-entrance, :field entrance,
        // :sort-index (field-sort-index entrance)}.
        return (APersistentMap)RT.mapUniqueKeys(new object[] { TypeValueKey, gameType, FieldValueKey, entranceField, SortIndexValueKey, ((IFn)FieldSortIndexVar.getRawRoot()).invoke(entranceField) });
    }

    public override object invoke(object entranceArg)
    {
        return invokeTyped(entranceArg);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

namespace nornerio.integrated_client.design
{
    public static class field_queue_expr_10
    {
        public static void eval()
        {
            // Binds the root of entrance->field-view; the metadata's arglists document the
            // :field/keys [game-type] :as entrance-field destructuring.
            Var definition = RT.var("nornerio.integrated-client.design.field-queue", "entrance->field-view");
            definition.bindRoot((object)new EntranceToFieldView());
            definition.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[]
            {
                Keyword.intern((string)null, "arglists"), PersistentList.create(new object[] { (APersistentVector)RT.vector(new object[] { (APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern("field", "keys"), (APersistentVector)RT.vector(new object[] { Symbol.intern((string)null, "game-type") }), Keyword.intern((string)null, "as"), Symbol.intern((string)null, "entrance-field") }) }) }),
                Keyword.intern((string)null, "source-span"), (APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "start-line"), (object)153, Keyword.intern((string)null, "start-column"), (object)2, Keyword.intern((string)null, "end-line"), (object)157, Keyword.intern((string)null, "end-column"), (object)51 }),
                Keyword.intern((string)null, "column"), (object)2,
                Keyword.intern((string)null, "line"), (object)153,
                Keyword.intern((string)null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/field_queue.clj"
            }));
            return;
        }
    }
}

public class IsEntrancesFunction : AFunction
{
    internal static Keyword HelpEntranceKey;
    internal static Keyword FieldGameTypeKey;
    internal static Keyword EntranceKey;

    static IsEntrancesFunction()
    {
        HelpEntranceKey = Keyword.intern((string)null, "help-entrance");
        FieldGameTypeKey = Keyword.intern("field", "game-type");
        EntranceKey = Keyword.intern((string)null, "entrance");
    }

    public IsEntrancesFunction()
    {
    }

    /// <summary>
    /// Whether the field is an entrance rather than a room: its :field/game-type is :entrance or
    /// :help-entrance.
    /// </summary>
    public override object invoke(object field)
    {
        // Calling the keyword looks :field/game-type up in the field and yields nil when the key
        // is absent, so such a field counts as a room.
        object gameType = ((IFn)FieldGameTypeKey).invoke(field);
        // Util.equiv applies Clojure equality, and the result is always a boxed true or false,
        // never nil.
        return Util.equiv(gameType, EntranceKey) || Util.equiv(gameType, HelpEntranceKey) ? Magic.Constants.True : Magic.Constants.False;
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

namespace nornerio.integrated_client.design
{
    public static class field_queue_expr_11
    {
        public static void eval()
        {
            // Binds is-entrances?; the :private metadata marks it as internal to the field-queue
            // namespace.
            Var definition = RT.var("nornerio.integrated-client.design.field-queue", "is-entrances?");
            definition.bindRoot((object)new IsEntrancesFunction());
            definition.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[]
            {
                Keyword.intern((string)null, "private"), Magic.Constants.True,
                Keyword.intern((string)null, "arglists"), PersistentList.create(new object[] { (APersistentVector)RT.vector(new object[] { Symbol.intern((string)null, "field") }) }),
                Keyword.intern((string)null, "source-span"), (APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "start-line"), (object)159, Keyword.intern((string)null, "start-column"), (object)2, Keyword.intern((string)null, "end-line"), (object)161, Keyword.intern((string)null, "end-column"), (object)59 }),
                Keyword.intern((string)null, "column"), (object)2,
                Keyword.intern((string)null, "line"), (object)159,
                Keyword.intern((string)null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/field_queue.clj"
            }));
            return;
        }
    }
}

/// <summary>
/// Turns one game entry, a pair of game type and its fields, into a game view of type :game. Rooms
/// and entrances are split, each is mapped to its view, and the merged list is sorted.
/// </summary>
public class GameQueueViewBuilder : AFunction
{
    internal static Keyword GameKey;
    internal static Keyword ContentKey;
    internal static Keyword OnGoCountKey;
    internal static Keyword GameViewTypeKey;
    internal static Keyword OnGoingKey;
    internal static Keyword GameTypeKey;
    internal static Keyword SortIndexKey;
    internal static Keyword FieldIdKey;
    internal static Var SetVar;
    internal static Var SortByVar;
    internal static Var CountVar;
    internal static Var GameSortIndexVar;
    internal static Var NthVar;
    internal static Var AppendHistoryVar;
    internal static Var FilterVar;
    internal static Var EntranceToFieldViewVar;
    internal static Var FieldToFieldViewVar;
    internal static Var MapVar;
    internal static Var ConcatVar;
    internal static Var PartialVar;
    internal static Var GreaterThanVar;
    internal static Var IsEntrancesVar;
    internal static Var RemoveVar;
    /// <summary>
    /// Per-instance inputs: History goes to append-history for each room view, Predicate tests
    /// field ids for the on-going count, and SortContext goes to game-sort-index.
    /// </summary>
    internal object History;
    internal object Predicate;
    internal object SortContext;

    static GameQueueViewBuilder()
    {
        GameKey = Keyword.intern((string)null, "game");
        ContentKey = Keyword.intern((string)null, "content");
        OnGoCountKey = Keyword.intern((string)null, "on-go-cnt");
        GameViewTypeKey = Keyword.intern((string)null, "type");
        OnGoingKey = Keyword.intern((string)null, "on-going?");
        GameTypeKey = Keyword.intern((string)null, "game-type");
        SortIndexKey = Keyword.intern((string)null, "sort-index");
        FieldIdKey = Keyword.intern("field", "id");
        SetVar = RT.var("clojure.core", "set");
        SortByVar = RT.var("clojure.core", "sort-by");
        CountVar = RT.var("clojure.core", "count");
        GameSortIndexVar = RT.var("nornerio.integrated-client.design.field-queue", "game-sort-index");
        NthVar = RT.var("clojure.core", "nth");
        AppendHistoryVar = RT.var("nornerio.integrated-client.design.field-queue", "append-history");
        FilterVar = RT.var("clojure.core", "filter");
        EntranceToFieldViewVar = RT.var("nornerio.integrated-client.design.field-queue", "entrance->field-view");
        FieldToFieldViewVar = RT.var("nornerio.integrated-client.design.field-queue", "field->field-view");
        MapVar = RT.var("clojure.core", "map");
        ConcatVar = RT.var("clojure.core", "concat");
        PartialVar = RT.var("clojure.core", "partial");
        GreaterThanVar = RT.var("clojure.core", ">");
        IsEntrancesVar = RT.var("nornerio.integrated-client.design.field-queue", "is-entrances?");
        RemoveVar = RT.var("clojure.core", "remove");
    }

    public GameQueueViewBuilder()
    {
    }

    public override APersistentMap invokeTyped(object gameEntry)
    {
        // nth with a nil default means a shorter entry yields nil for the game type or fields
        // instead of throwing; a map entry works as the pair.
        object gameType = ((IFn)NthVar.getRawRoot()).invoke(gameEntry, (object)0L, (object)null);
        object fields = ((IFn)NthVar.getRawRoot()).invoke(gameEntry, (object)1L, (object)null);
        // Rooms only: entrances are removed, each room becomes a field view, and append-history is
        // then applied with History as its first argument. The result is a lazy seq that caches,
        // so the content and game-sort-index below share the same realised views.
        object fieldViews = ((IFn)MapVar.getRawRoot()).invoke(
            (object)((IFn)PartialVar.getRawRoot()).invoke(AppendHistoryVar.getRawRoot(), History),
            (object)((IFn)MapVar.getRawRoot()).invoke(FieldToFieldViewVar.getRawRoot(), (object)((IFn)RemoveVar.getRawRoot()).invoke(IsEntrancesVar.getRawRoot(), fields)));
        // Entrance views get no history. Both lists are concatenated and ordered by each view's
        // :sort-index, which forces the lazy sequences.
        object content = ((IFn)SortByVar.getRawRoot()).invoke(
            (object)SortIndexKey,
            (object)((IFn)ConcatVar.getRawRoot()).invoke(
                (object)((IFn)MapVar.getRawRoot()).invoke(EntranceToFieldViewVar.getRawRoot(), (object)((IFn)FilterVar.getRawRoot()).invoke(IsEntrancesVar.getRawRoot(), fields)),
                fieldViews));
        // Ids are taken from every field, entrances included.
        object fieldIds = ((IFn)MapVar.getRawRoot()).invoke((object)FieldIdKey, fields);
        // Building a set drops duplicate ids before Predicate runs. For example, ids 5, 5 and 7
        // with Predicate true only for 5 give #{5 7}, then (5), so the count is 1.
        int onGoingCount = RT.count((object)((IFn)FilterVar.getRawRoot()).invoke((object)((IFn)SetVar.getRawRoot()).invoke(fieldIds), Predicate));
        // A game is on-going as soon as one distinct id passes Predicate.
        bool onGoing = onGoingCount > 0L;
        // The game's sort index is computed from the room views only; entrance views affect the
        // content order but not this index.
        return (APersistentMap)RT.mapUniqueKeys(new object[]
        {
            GameViewTypeKey, GameKey,
            GameTypeKey, gameType,
            SortIndexKey, ((IFn)GameSortIndexVar.getRawRoot()).invoke(SortContext, gameType, fieldViews),
            OnGoCountKey, (object)onGoingCount,
            OnGoingKey, onGoing ? (object)Magic.Constants.True : (object)Magic.Constants.False,
            ContentKey, content
        });
    }

    public override object invoke(object gameEntry)
    {
        return invokeTyped(gameEntry);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Maps one entry to game-context/valid-games of its key, e.g. the game-type key of a map entry;
/// `key` requires a map entry.
/// </summary>
public class ValidGamesByKey : AFunction
{
    internal static Var KeyVar;
    internal static Var ValidGamesVar;

    static ValidGamesByKey()
    {
        KeyVar = RT.var("clojure.core", "key");
        ValidGamesVar = RT.var("nornerio.integrated-client.design.game-context", "valid-games");
    }

    public ValidGamesByKey()
    {
    }

    public override object invoke(object entry)
    {
        return ((IFn)ValidGamesVar.getRawRoot()).invoke((object)((IFn)KeyVar.getRawRoot()).invoke(entry));
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Picks the game type a field belongs to. For an entrance this is its :entrance/in-game value; for
/// any other field it is its :field/game-type.
/// </summary>
public class GameTypeOrEntrance : AFunction
{
    internal static Keyword InGameEntranceKey;
    internal static Keyword FieldGameTypeKey;
    internal static Var SeqPredicateVar;
    internal static Var IsEntrancesVar;
    internal static Var SeqVar;

    static GameTypeOrEntrance()
    {
        InGameEntranceKey = Keyword.intern("entrance", "in-game");
        FieldGameTypeKey = Keyword.intern("field", "game-type");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        IsEntrancesVar = RT.var("nornerio.integrated-client.design.field-queue", "is-entrances?");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public GameTypeOrEntrance()
    {
    }

    public override object invoke(object fieldArg)
    {
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(fieldArg);
        object fieldMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)fieldArg)) : fieldArg;
        object field = fieldMap;
        object gameType = RT.get(fieldMap, (object)FieldGameTypeKey);
        object isEntrance = ((IFn)IsEntrancesVar.getRawRoot()).invoke(field);
        // For example, an entrance with :entrance/in-game :x gives :x, and a room with
        // :field/game-type :y gives :y; a missing key gives nil in either case.
        return (isEntrance is bool ? (bool)isEntrance : isEntrance != null) ? (object)((IFn)InGameEntranceKey).invoke(field) : gameType;
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Predicate that tests whether a view's :game-type equals ExpectedGameType under Clojure equality;
/// an absent :game-type compares as nil.
/// </summary>
public class GameTypeEquals : AFunction
{
    internal static Keyword GameTypeKey;
    internal static Var EqualsVar;
    internal object ExpectedGameType;

    static GameTypeEquals()
    {
        GameTypeKey = Keyword.intern((string)null, "game-type");
        EqualsVar = RT.var("clojure.core", "=");
    }

    public GameTypeEquals()
    {
    }

    public override object invoke(object item)
    {
        return ((IFn)EqualsVar.getRawRoot()).invoke((object)((IFn)GameTypeKey).invoke(item), ExpectedGameType);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Predicate over a view: reads :field/global-queue? from the view's :field map, giving nil when
/// either level is missing.
/// </summary>
public class IsGlobalQueueField : AFunction
{
    internal static Keyword FieldKey;
    internal static Keyword GlobalQueueKey;

    static IsGlobalQueueField()
    {
        FieldKey = Keyword.intern((string)null, "field");
        GlobalQueueKey = Keyword.intern("field", "global-queue?");
    }

    public IsGlobalQueueField()
    {
    }

    public override object invoke(object item)
    {
        return ((IFn)GlobalQueueKey).invoke((object)((IFn)FieldKey).invoke(item));
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Adds an :on-click to a game view that opens the game-entrance bridge view for that game type.
/// Its show-field, show-selection and only-global-game? flags depend on the top-selection state
/// held in the instance fields.
/// </summary>
public class SelectionBridgeView : AFunction
{
    internal static Keyword BridgeViewIdKey;
    internal static Keyword BridgeViewHyperlinkType;
    internal static Keyword HyperlinkTypeKey;
    internal static Keyword ContentKey;
    internal static Keyword ShowSelectionKey;
    internal static Keyword TopGameTypeKey;
    internal static Keyword FieldKey;
    internal static Keyword ShowFieldKey;
    internal static Keyword OnClickKey;
    internal static Keyword GameTypeKey;
    internal static Keyword GlobalQueueFieldKey;
    internal static Keyword OnlyGlobalGameKey;
    internal static Keyword GameEntranceBridgeViewId;
    internal static Var EqualsVar;
    internal static Var NthVar;
    internal static Var SeqPredicateVar;
    internal static Var NotAnyVar;
    internal static Var AssocVar;
    internal static Var SeqVar;
    /// <summary>
    /// IsTopSelection enables the comparison against top, and selection is only tested for being
    /// non-empty.
    /// </summary>
    internal object IsTopSelection;
    internal object top;
    internal object selection;

    static SelectionBridgeView()
    {
        BridgeViewIdKey = Keyword.intern((string)null, "bridge-view-id");
        BridgeViewHyperlinkType = Keyword.intern("hyperlink.type", "bridge-view");
        HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
        ContentKey = Keyword.intern((string)null, "content");
        ShowSelectionKey = Keyword.intern((string)null, "show-selection");
        TopGameTypeKey = Keyword.intern((string)null, "top-game-type");
        FieldKey = Keyword.intern((string)null, "field");
        ShowFieldKey = Keyword.intern((string)null, "show-field");
        OnClickKey = Keyword.intern((string)null, "on-click");
        GameTypeKey = Keyword.intern((string)null, "game-type");
        GlobalQueueFieldKey = Keyword.intern("field", "global-queue?");
        OnlyGlobalGameKey = Keyword.intern((string)null, "only-global-game?");
        GameEntranceBridgeViewId = Keyword.intern("bridge-view-id", "game-entrance");
        EqualsVar = RT.var("clojure.core", "=");
        NthVar = RT.var("clojure.core", "nth");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        NotAnyVar = RT.var("clojure.core", "not-any?");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public SelectionBridgeView()
    {
    }

    public override object invoke(object gameViewArg)
    {
        // Same seq-to-map destructuring as the other view builders; the view keeps its other keys,
        // since on-click is assoc'ed onto it.
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(gameViewArg);
        object gameViewMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)gameViewArg)) : gameViewArg;
        object gameView = gameViewMap;
        object gameType = RT.get(gameViewMap, (object)GameTypeKey);
        object content = RT.get(gameViewMap, (object)ContentKey);
        object isTop = IsTopSelection;
        // Equivalent to (and IsTopSelection (= top game-type)): when IsTopSelection is false or
        // nil, that falsy value is kept and no comparison runs.
        object topMatches = (isTop is bool ? (bool)isTop : isTop != null) ? (object)((IFn)EqualsVar.getRawRoot()).invoke(top, gameType) : isTop;
        APersistentVector flags;
        // Any game other than the current top one gets show-field true and a show-selection flag
        // decided below.
        if (!(topMatches is bool ? (bool)topMatches : topMatches != null))
        {
            object[] values = new object[2];
            values[0] = Magic.Constants.True;
            object noGlobalField = ((IFn)NotAnyVar.getRawRoot()).invoke((object)new IsGlobalQueueField(), content);
            // The flag is false when no content view has a global-queue field; otherwise it is
            // true if selection is non-empty, and nil if it is empty or nil.
            values[1] = (noGlobalField is bool ? (bool)noGlobalField : noGlobalField != null)
                ? (object)Magic.Constants.False
                : ((ISeq)((IFn)SeqVar.getRawRoot()).invoke(selection) != null ? (object)Magic.Constants.True : null);
            // Only two flags are built here, so the nth below returns nil for only-global-game? on
            // this path.
            flags = (APersistentVector)RT.vector(values);
        }
        else
        {
            // The game already on top has all three flags set to false.
            flags = (APersistentVector)RT.vector(new object[] { Magic.Constants.False, Magic.Constants.False, Magic.Constants.False });
        }
        // nth with a nil default reads each flag, covering both the two- and three-element
        // vectors.
        object showField = ((IFn)NthVar.getRawRoot()).invoke((object)flags, (object)0L, (object)null);
        object showSelection = ((IFn)NthVar.getRawRoot()).invoke((object)flags, (object)1L, (object)null);
        object onlyGlobalGame = ((IFn)NthVar.getRawRoot()).invoke((object)flags, (object)2L, (object)null);
        // Example: with IsTopSelection true, top :a, a game :b whose content has a global-queue
        // field, and a non-empty selection, the link carries :top-game-type :b, show-field true,
        // show-selection true and only-global-game? nil.
        return ((IFn)AssocVar.getRawRoot()).invoke(gameView, (object)OnClickKey, (object)(APersistentMap)RT.mapUniqueKeys(new object[]
        {
            HyperlinkTypeKey, BridgeViewHyperlinkType,
            BridgeViewIdKey, GameEntranceBridgeViewId,
            TopGameTypeKey, gameType,
            ShowFieldKey, showField,
            ShowSelectionKey, showSelection,
            OnlyGlobalGameKey, onlyGlobalGame
        }));
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}
