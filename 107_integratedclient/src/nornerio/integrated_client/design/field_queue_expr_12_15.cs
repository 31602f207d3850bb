/*
 * Builds the game-entrance model of the field queue and keeps queue ids in order.
 * WrapModelGameFunction turns game fields into one sorted view per valid game and merges them with
 * the core, the ready-to-fire selection and the on-going ids. WrapModelInteractionFunction reads
 * the :entrances built that way and adds on-click and selection links. InsertIdFunction and
 * IdToPriorityFieldFunction convert between an id vector and {:field/id :field/priority} maps.
 * FieldQueueDefs.Def binds each function to a var in
 * nornerio.integrated-client.design.field-queue.
 */
using clojure.lang;

/// <summary>
/// The entrance model: the core the game-entrance links set, with one view per playable game
/// (its fields and entrances, queue times and on-going count), most recent game first, and the
/// queue's ready-to-fire selection and on-going ids.
/// </summary>
public class WrapModelGameFunction : AFunction
{
    internal static Keyword EntrancesKey = Keyword.intern((string)null, "entrances");
    internal static Keyword SelectionKey = Keyword.intern((string)null, "selection");
    internal static Keyword OnGoingKey = Keyword.intern((string)null, "on-going");
    internal static Keyword SortIndexKey = Keyword.intern((string)null, "sort-index");
    internal static Var GroupByVar = RT.var("clojure.core", "group-by");
    internal static Var FilterVar = RT.var("clojure.core", "filter");
    internal static Var MapVar = RT.var("clojure.core", "map");
    internal static Var SortByVar = RT.var("clojure.core", "sort-by");
    internal static Var GreaterThanVar = RT.var("clojure.core", ">");
    internal static Var VecVar = RT.var("clojure.core", "vec");

    public override object invoke(object gameCore, object gameField, object history, object legacyGameHistory, object readyToFire, object onGoing)
    {
        // The builder is set up once with history, on-going (as Predicate) and legacy-game-history
        // (as SortContext) before mapping, because map calls the same builder once per game group.
        var builder = new GameQueueViewBuilder();
        builder.History = history;
        builder.Predicate = onGoing;
        builder.SortContext = legacyGameHistory;
        // group-by yields a map from each key to the fields that share it. filter over a map walks
        // its [key fields] entries, so both ValidGamesByKey and the builder receive map entries,
        // not bare fields.
        object byGame = ((IFn)FilterVar.getRawRoot()).invoke(new ValidGamesByKey(), ((IFn)GroupByVar.getRawRoot()).invoke(new GameTypeOrEntrance(), gameField));
        // Sorting by :sort-index with > puts the highest index first: views with indexes 3, 7 and
        // 5 come out 7, 5, 3. Every view needs a numeric :sort-index, since > throws on nil.
        object games = ((IFn)SortByVar.getRawRoot()).invoke(SortIndexKey, GreaterThanVar.getRawRoot(), ((IFn)MapVar.getRawRoot()).invoke(builder, byGame));
        // A nil core starts from an empty map. vec realises the lazy sorted sequence into a vector
        // before it is stored under :entrances.
        return RT.assoc(RT.assoc(RT.assoc(gameCore ?? PersistentArrayMap.EMPTY, EntrancesKey, ((IFn)VecVar.getRawRoot()).invoke(games)), SelectionKey, readyToFire), OnGoingKey, onGoing);
    }

    public override bool HasArity(int arity)
    {
        return arity == 6;
    }
}

/// <summary>
/// The entrance model with each game's on-click: the game-entrance link that opens its fields, or,
/// for the top game while its selection shows, closes them; the selection's go: the game queue
/// fired with the ready-to-fire fields; its clear: the ready-to-fire fields replaced by none; its
/// close: the game-entrance link that hides the selection; and the only-multi toggle: the
/// game-entrance link that flips only-global-game?.
/// </summary>
public class WrapModelInteractionFunction : AFunction
{
    internal static Keyword EntrancesKey = Keyword.intern((string)null, "entrances");
    internal static Keyword SelectionKey = Keyword.intern((string)null, "selection");
    internal static Keyword TopGameTypeKey = Keyword.intern((string)null, "top-game-type");
    internal static Keyword ShowSelectionKey = Keyword.intern((string)null, "show-selection");
    internal static Keyword OnFireSelectionKey = Keyword.intern((string)null, "on-fire-selection");
    internal static Keyword OnClearSelectionKey = Keyword.intern((string)null, "on-clear-selection");
    internal static Keyword OnHideSelectionKey = Keyword.intern((string)null, "on-hide-selection");
    internal static Keyword OnOnlyGlobalKey = Keyword.intern((string)null, "on-only-global");
    internal static Keyword OnlyGlobalGameKey = Keyword.intern((string)null, "only-global-game?");
    /// <summary>
    /// The fire, clear and entrance links never change, so they are built once and shared by every
    /// call. Only the only-global link is built per call, because its value depends on the model.
    /// </summary>
    internal static object FireLink = RT.mapUniqueKeys(new object[] { Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "game-queue"), Keyword.intern((string)null, "fire-with-ready"), Magic.Constants.True });
    internal static object ClearLink = RT.mapUniqueKeys(new object[] { Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "game-queue-strategy"), Keyword.intern((string)null, "strategy-target"), Keyword.intern("strategy-target", "ready-to-fire"), Keyword.intern((string)null, "strategy-mode"), Keyword.intern("strategy-mode", "replace"), Keyword.intern("field", "ids"), PersistentVector.EMPTY });
    internal static object GameEntranceLink = RT.mapUniqueKeys(new object[] { Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "bridge-view"), Keyword.intern((string)null, "bridge-view-id"), Keyword.intern("bridge-view-id", "game-entrance") });
    /// <summary>
    /// The hide link is the entrance link with :show-selection set to false.
    /// </summary>
    internal static object HideLink = RT.assoc(GameEntranceLink, ShowSelectionKey, Magic.Constants.False);
    internal static Var SomeVar = RT.var("clojure.core", "some");
    internal static Var MapVar = RT.var("clojure.core", "mapv");

    public override object invoke(object model)
    {
        object entrances = RT.get(model, EntrancesKey);
        object top = RT.get(model, TopGameTypeKey);
        var isTop = new GameTypeEquals();
        isTop.ExpectedGameType = top;
        // A top game type only counts while a game of that type is on show.
        object topShown = ((IFn)SomeVar.getRawRoot()).invoke(isTop, entrances);
        var onClick = new SelectionBridgeView();
        // When no entrance matches, IsTopSelection is null whatever :show-selection holds.
        // Otherwise it takes the model's :show-selection as it is.
        onClick.IsTopSelection = (topShown is bool ? (bool)topShown : topShown != null) ? RT.get(model, ShowSelectionKey) : null;
        onClick.top = top;
        onClick.selection = RT.get(model, SelectionKey);
        // The link carries the opposite of the current flag: a truthy only-global-game? gives
        // false, and nil or false gives true.
        object onlyGlobal = RT.booleanCast(RT.get(model, OnlyGlobalGameKey)) ? Magic.Constants.False : Magic.Constants.True;
        // mapv attaches each entrance's on-click eagerly and returns a vector. The five keys are
        // added in turn, each assoc building on the map the previous one returned.
        return RT.assoc(RT.assoc(RT.assoc(RT.assoc(RT.assoc(model, EntrancesKey, ((IFn)MapVar.getRawRoot()).invoke(onClick, entrances)), OnFireSelectionKey, FireLink), OnClearSelectionKey, ClearLink), OnHideSelectionKey, HideLink), OnOnlyGlobalKey, RT.assoc(GameEntranceLink, OnlyGlobalGameKey, onlyGlobal));
    }

    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}

/// <summary>
/// Puts a priority field's id into ids at its priority (past the end: last), moving it there if
/// ids already holds it.
/// </summary>
public class InsertIdFunction : AFunction
{
    internal static Keyword IdKey = Keyword.intern("field", "id");
    internal static Keyword PriorityKey = Keyword.intern("field", "priority");

    public override object invoke(object ids, object priorityField)
    {
        object id = RT.get(priorityField, IdKey);
        object priority = RT.get(priorityField, PriorityKey);
        // Every copy of id is dropped first, so if ids already holds it, even more than once, the
        // result has exactly one copy.
        IPersistentVector rest = PersistentVector.EMPTY;
        for (ISeq s = RT.seq(ids); s != null; s = s.next())
            if (!Util.equiv(s.first(), id)) rest = rest.cons(s.first());
        // A nil priority means the end; any other priority is clamped to 0..count. With ids [a b
        // c] and {:field/id b :field/priority 0}, rest is [a c], at is 0 and the result is [b a
        // c]. Priority 9 gives at 2 and [a c b], and -1 gives at 0.
        int at = priority == null ? rest.count() : System.Math.Max(0, System.Math.Min(rest.count(), Util.ConvertToInt(priority)));
        IPersistentVector result = PersistentVector.EMPTY;
        // The loop runs count+1 times so that at == count can still place id last. Empty or nil
        // ids give [id].
        for (int i = 0; i <= rest.count(); i++)
        {
            if (i == at) result = result.cons(id);
            if (i < rest.count()) result = result.cons(rest.nth(i));
        }
        return result;
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

/// <summary>
/// {:field/id id :field/priority index}: an id at its place in a queue.
/// </summary>
public class IdToPriorityFieldFunction : AFunction
{
    internal static Keyword IdKey = Keyword.intern("field", "id");
    internal static Keyword PriorityKey = Keyword.intern("field", "priority");

    /// <summary>
    /// The argument order (index, id) is the one map-indexed passes, so mapping this over a queue
    /// yields its priority fields. Passing one of them to insert-id puts the id back at that index.
    /// </summary>
    public override object invoke(object index, object id)
    {
        return RT.mapUniqueKeys(new object[] { IdKey, id, PriorityKey, index });
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

namespace nornerio.integrated_client.design
{
    static class FieldQueueDefs
    {
        /// <summary>
        /// The arglists holds one vector of the given names, so each var is recorded with a single
        /// arity. Running Def again replaces both the root and the metadata.
        /// </summary>
        internal static void Def(string name, object root, string doc, params string[] args)
        {
            Var v = RT.var("nornerio.integrated-client.design.field-queue", name);
            v.bindRoot(root);
            object[] syms = new object[args.Length];
            for (int i = 0; i < args.Length; i++) syms[i] = Symbol.intern(null, args[i]);
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(syms) }), Keyword.intern(null, "doc"), doc }));
        }
    }

    public static class field_queue_expr_12
    {
        public static void DefineWrapModelGame()
        {
            FieldQueueDefs.Def("wrap-model-game", new WrapModelGameFunction(), "The entrance model: the core, each playable game's view, the queue's selection and on-going ids.", "game-core", "game-field", "history", "legacy-game-history", "ready-to-fire", "on-going");
        }
    }

    public static class field_queue_expr_13
    {
        public static void DefineWrapModelInteraction()
        {
            FieldQueueDefs.Def("wrap-model-interaction", new WrapModelInteractionFunction(), "The entrance model with each game's on-click link.", "model");
        }
    }

    public static class field_queue_expr_14
    {
        public static void DefineInsertId()
        {
            FieldQueueDefs.Def("insert-id", new InsertIdFunction(), "ids with the field's id at its priority.", "ids", "priority-field");
        }
    }

    public static class field_queue_expr_15
    {
        public static void DefineIdToPriorityField()
        {
            FieldQueueDefs.Def("id->priority-field", new IdToPriorityFieldFunction(), "The priority field of an id at index.", "index", "id");
        }
    }
}
