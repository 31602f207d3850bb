/*
 * Sets up a card-area grouping namespace and the functions that decide which hand cards share a
 * group. The namespace step runs first: it creates the namespace with its doc metadata, refers
 * clojure.core, requires the utils namespace as u, and adds itself to the loaded-libs set. After
 * that the definition steps bind vars such as the heart-level threshold and the
 * game-type-to-ranking-function map. At render time a ranking function writes :group-rank onto
 * each card, and CardGroupSorter groups the cards by that rank, highest first. Other helpers
 * attach a combination and a coloured frame to each group, copy the frame onto each card in
 * card-in-groups, or remove it again.
 */
namespace nornerio.integrated_client.design.game.card {
    /// <summary>
    /// Namespace setup step, which must run before any group_expr step because those steps bind
    /// vars inside the namespace it creates.
    /// </summary>
    public static class card_area_expr_4 {
        public static void eval() {
            // The doc text describes :group-rank (cards with equal values share a group) and two
            // inputs that feed it: :group-rank-by-drag, from the player's manual grouping, and
            // :group-basic-rank, the default grouping. GroupRankAssigner shows how they combine: a
            // drag rank overrides the basic one.
            clojure.lang.IPersistentMap docMeta = clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "doc"), ":group-rank 分组信息。相同代表处于同一组。\n   :group-rank-by-drag 拖拽分组信息，对应玩家手动分组。影响:group-rank。\n   :group-basic-rank 基础分组信息，对应默认分组。影响:group-rank。"});
            // The symbol carries the doc metadata, so in-ns creates or switches to the namespace
            // under this name. The same map is then reset onto the namespace object itself.
            clojure.lang.Symbol nsSymbol = (clojure.lang.Symbol)clojure.lang.Symbol.intern((string)null, "nornerio.integrated-client.design.game.card.card-area.group").withMeta(docMeta);
            ((clojure.lang.IFn)clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke(nsSymbol);
            ((clojure.lang.AReference)clojure.lang.Namespace.find(nsSymbol)).resetMeta(docMeta);
            ((clojure.lang.IFn)new NamespaceLoader()).invoke();
            // The namespace symbol here is never clojure.core, so this branch runs on every load.
            // A transaction is required because LoadedLibsRegistrar uses commute, which only works
            // inside one.
            if (!nsSymbol.Equals(clojure.lang.Symbol.intern((string)null, "clojure.core"))) {
                clojure.lang.LockingTransaction.runInTransaction(new LoadedLibsRegistrar());
            }
        }
    }
}

/// <summary>
/// Entry point that loads the whole namespace. The call order matters: the namespace and its alias
/// come first, then each definition step in ascending order. Each step reads other vars' roots at
/// the moment it runs, so moving a step earlier can capture an unbound value.
/// </summary>
public static class CardAreaInitializer {
    public static void Initialize(){
        nornerio.integrated_client.design.game.card.card_area_expr_4.eval();
        nornerio.integrated_client.design.game.card.card_area.group_expr_0.eval();
        nornerio.integrated_client.design.game.card.card_area.group_expr_1.eval();
        nornerio.integrated_client.design.game.card.card_area.group_expr_2.eval();
        nornerio.integrated_client.design.game.card.card_area.group_expr_3.eval();
        nornerio.integrated_client.design.game.card.card_area.group_expr_4.eval();
        nornerio.integrated_client.design.game.card.card_area.group_expr_5.eval();
        nornerio.integrated_client.design.game.card.card_area.group_expr_6.eval();
        nornerio.integrated_client.design.game.card.card_area.group_expr_7.eval();
        nornerio.integrated_client.design.game.card.card_area.group_expr_8.eval();
    }
}

/// <summary>
/// Zero-argument function that performs the namespace's refer and require steps; card_area_expr_4
/// invokes it once during setup.
/// </summary>
public class NamespaceLoader : clojure.lang.AFunction {
    internal static clojure.lang.Var ReferVar = clojure.lang.RT.var("clojure.core", "refer");
    internal static clojure.lang.Var RequireVar = clojure.lang.RT.var("clojure.core", "require");


    public NamespaceLoader() {}
    /// <summary>
    /// Refers clojure.core and requires the card-area utils as u, under fresh thread bindings.
    /// </summary>
    public override object invoke() {
        // Pushes an empty binding frame so that require runs in its own frame. The finally block
        // pops it even if require throws, which keeps the thread's binding stack balanced.
        clojure.lang.Var.pushThreadBindings(clojure.lang.PersistentArrayMap.EMPTY);
        try {
            ((clojure.lang.IFn)ReferVar.getRawRoot()).invoke(clojure.lang.Symbol.intern((string)null, "clojure.core"));
            // Returns whatever require returns. The alias u lets code in this namespace refer to
            // the utils namespace by that short name.
            return ((clojure.lang.IFn)RequireVar.getRawRoot()).invoke(clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "nornerio.integrated-client.design.game.card.card-area.utils"), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "u")));
        } finally {
            clojure.lang.Var.popThreadBindings();
        }
    }
    /// <summary>
    /// Only a zero-argument call is supported; any other count reports false.
    /// </summary>
    public override bool HasArity(int m) {
        if (m != 0) { return false; }
        return true;
    }
}

public class LoadedLibsRegistrar : clojure.lang.AFunction {
    internal static clojure.lang.Var DerefVar = clojure.lang.RT.var("clojure.core", "deref");
    internal static clojure.lang.Var CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
    internal static clojure.lang.Var ConjVar = clojure.lang.RT.var("clojure.core", "conj");


    public LoadedLibsRegistrar() {}
    /// <summary>
    /// Runs inside the transaction started by card_area_expr_4. commute applies conj to the set
    /// held in the *loaded-libs* ref, and adding a symbol that is already present leaves the set
    /// unchanged.
    /// </summary>
    public override object invoke() {
        // The symbol is rebuilt with the same doc metadata as in card_area_expr_4. Symbol equality
        // ignores metadata, so the set still holds a single entry for this name.
        clojure.lang.Symbol nsSymbol = (clojure.lang.Symbol)clojure.lang.Symbol.intern((string)null, "nornerio.integrated-client.design.game.card.card-area.group").withMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "doc"), ":group-rank 分组信息。相同代表处于同一组。\n   :group-rank-by-drag 拖拽分组信息，对应玩家手动分组。影响:group-rank。\n   :group-basic-rank 基础分组信息，对应默认分组。影响:group-rank。"}));
        return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn)DerefVar.getRawRoot()).invoke(clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), nsSymbol);
    }
    public override bool HasArity(int m) {
        if (m != 0) { return false; }
        return true;
    }
}

namespace nornerio.integrated_client.design.game.card.card_area {
    /// <summary>
    /// Defines max-group-cnt-to-split-heart-level.
    /// </summary>
    public static class group_expr_0 {
        public static void eval() {
            clojure.lang.Var maxGroupCountVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.group", "max-group-cnt-to-split-heart-level");
            // Threshold read by SplitHeartLevelGroups. Heart-level splitting applies only while
            // the number of distinct basic ranks is strictly below 15. For example, 14 distinct
            // ranks splits and 15 does not.
            maxGroupCountVar.bindRoot(15L);
            // Attaches source-location metadata to the var; this has no effect on its value.
            maxGroupCountVar.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "source-span"), clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), 9, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 9, clojure.lang.Keyword.intern((string)null, "end-column"), 44}), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 9, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/group.clj"}));
        }
    }
}

/// <summary>
/// Per-card function that SplitHeartLevelGroups maps over a hand. It returns the card with
/// :group-rank set.
/// </summary>
public class GroupRankAssigner : clojure.lang.AFunction {
    internal static clojure.lang.Keyword BasicRankKeyword = clojure.lang.Keyword.intern((string)null, "group-basic-rank");
    internal static clojure.lang.Keyword GroupRankKeyword = clojure.lang.Keyword.intern((string)null, "group-rank");
    internal static clojure.lang.Keyword HeartLevelRankKeyword = clojure.lang.Keyword.intern((string)null, "group-heart-level-rank");
    internal static clojure.lang.Keyword RankByDragKeyword = clojure.lang.Keyword.intern((string)null, "group-rank-by-drag");
    internal static clojure.lang.Var AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
    internal static clojure.lang.Var PlusVar = clojure.lang.RT.var("clojure.core", "+");


    /// <summary>
    /// Set by SplitHeartLevelGroups before mapping. A truthy value adds the heart-level rank onto
    /// the basic rank.
    /// </summary>
    internal object SplitByHeartLevel;

    public GroupRankAssigner() {}
    public override object invoke(object card) {
        clojure.lang.IFn assoc = (clojure.lang.IFn)AssocVar.getRawRoot();
        object rankByDrag = RankByDragKeyword.invoke(card);
        object groupRank;
        // Uses Clojure truthiness: only nil and false fall through to the basic rank. A drag rank
        // of 0 is truthy and wins. For example, drag 0 with basic 4 gives a group rank of 0.
        if (!(rankByDrag is bool ? (bool)rankByDrag : rankByDrag != null)) {
            object basicRank = BasicRankKeyword.invoke(card);
            object split = SplitByHeartLevel;
            // When splitting, the group rank is basic plus heart-level; basic 3 with heart-level 2
            // gives 5. Both values must then be numbers, because + is applied to them. When not
            // splitting, the heart-level rank is ignored and the basic rank is used unchanged.
            groupRank = (split is bool ? (bool)split : split != null) ? ((clojure.lang.IFn)PlusVar.getRawRoot()).invoke(basicRank, HeartLevelRankKeyword.invoke(card)) : basicRank;
        } else {
            groupRank = rankByDrag;
        }
        // Returns a new map rather than changing the card; every other key is kept.
        return assoc.invoke(card, GroupRankKeyword, groupRank);
    }
    public override bool HasArity(int m) {
        if (m != 1) { return false; }
        return true;
    }
}

/// <summary>
/// Ranking function with the (ctx, event, cards) shape used by the game-type-&gt;f-group-rank map.
/// Both ctx and event are ignored.
/// </summary>
public class SplitHeartLevelGroups : clojure.lang.AFunction {
    internal static clojure.lang.Keyword BasicRankKeyword = clojure.lang.Keyword.intern((string)null, "group-basic-rank");
    internal static clojure.lang.Keyword StartLineKeyword = clojure.lang.Keyword.intern((string)null, "start-line");
    internal static clojure.lang.Keyword SourceSpanKeyword = clojure.lang.Keyword.intern((string)null, "source-span");
    internal static clojure.lang.Keyword EndColumnKeyword = clojure.lang.Keyword.intern((string)null, "end-column");
    internal static clojure.lang.Keyword ColumnKeyword = clojure.lang.Keyword.intern((string)null, "column");
    internal static clojure.lang.Keyword GroupRankKeyword = clojure.lang.Keyword.intern((string)null, "group-rank");
    internal static clojure.lang.Keyword LineKeyword = clojure.lang.Keyword.intern((string)null, "line");
    internal static clojure.lang.Keyword HeartLevelRankKeyword = clojure.lang.Keyword.intern((string)null, "group-heart-level-rank");
    internal static clojure.lang.Keyword EndLineKeyword = clojure.lang.Keyword.intern((string)null, "end-line");
    internal static clojure.lang.Keyword StartColumnKeyword = clojure.lang.Keyword.intern((string)null, "start-column");
    internal static clojure.lang.Keyword RankByDragKeyword = clojure.lang.Keyword.intern((string)null, "group-rank-by-drag");
    internal static clojure.lang.Var DistinctVar = clojure.lang.RT.var("clojure.core", "distinct");
    internal static clojure.lang.Var AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
    internal static clojure.lang.Var MapVar = clojure.lang.RT.var("clojure.core", "map");
    internal static clojure.lang.Var CountVar = clojure.lang.RT.var("clojure.core", "count");
    internal static clojure.lang.Var PlusVar = clojure.lang.RT.var("clojure.core", "+");
    internal static clojure.lang.Var MaxGroupCountVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.group", "max-group-cnt-to-split-heart-level");
    internal static clojure.lang.Var LessThanVar = clojure.lang.RT.var("clojure.core", "<");


    public SplitHeartLevelGroups() {}
    public override object invoke(object ctx, object @event, object cards) {
        // Counts the distinct :group-basic-rank values and compares that count with the threshold
        // var's root. Example: ranks 1,1,2,5 give 3 distinct values, 3 < 15, so splitting is on.
        // An empty hand gives 0, so splitting is on, but there is nothing to map.
        object splitByHeartLevel = ((clojure.lang.IFn)LessThanVar.getRawRoot()).invoke(clojure.lang.RT.count(((clojure.lang.IFn)DistinctVar.getRawRoot()).invoke(((clojure.lang.IFn)MapVar.getRawRoot()).invoke(BasicRankKeyword, cards))), MaxGroupCountVar.getRawRoot());
        clojure.lang.IFn map = (clojure.lang.IFn)MapVar.getRawRoot();
        // A new assigner is created on each call, so the split flag belongs to this call only and
        // is not shared between hands.
        GroupRankAssigner assigner = new GroupRankAssigner();
        assigner.SplitByHeartLevel = splitByHeartLevel;
        // map returns a lazy sequence, so the assigner runs only when the cards are realized;
        // CardGroupSorter does that with into []. The attached metadata is only a source location.
        return map.invoke(assigner.withMeta(clojure.lang.RT.mapUniqueKeys(new object[]{LineKeyword, 16, ColumnKeyword, 11, SourceSpanKeyword, clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKeyword, 16, StartColumnKeyword, 11, EndLineKeyword, 21, EndColumnKeyword, 63})})), cards);
    }
    public override bool HasArity(int m) {
        if (m != 3) { return false; }
        return true;
    }
}

/// <summary>
/// Per-card function that copies :group-basic-rank into :group-rank, ignoring any drag rank and
/// heart level. A missing basic rank gives a :group-rank of nil.
/// </summary>
public class BasicGroupRankAssigner : clojure.lang.AFunction {
    internal static clojure.lang.Keyword BasicRankKeyword = clojure.lang.Keyword.intern((string)null, "group-basic-rank");
    internal static clojure.lang.Keyword GroupRankKeyword = clojure.lang.Keyword.intern((string)null, "group-rank");
    internal static clojure.lang.Var AssocVar = clojure.lang.RT.var("clojure.core", "assoc");


    public BasicGroupRankAssigner() {}
    public override object invoke(object m) {
        return ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(m, GroupRankKeyword, BasicRankKeyword.invoke(m));
    }
    public override bool HasArity(int m) {
        if (m != 1) { return false; }
        return true;
    }
}

public class GroupRankMapper : clojure.lang.AFunction {
    internal static clojure.lang.Keyword BasicRankKeyword = clojure.lang.Keyword.intern((string)null, "group-basic-rank");
    internal static clojure.lang.Keyword GroupRankKeyword = clojure.lang.Keyword.intern((string)null, "group-rank");
    internal static clojure.lang.Var AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
    internal static clojure.lang.Var MapVar = clojure.lang.RT.var("clojure.core", "map");


    public GroupRankMapper() {}
    /// <summary>
    /// Ranking function that gives every card its basic rank. It has the same three-argument shape
    /// as SplitHeartLevelGroups and ignores ctx and event.
    /// </summary>
    public override object invoke(object _ctx, object _event, object cards) {
        return ((clojure.lang.IFn)MapVar.getRawRoot()).invoke(new BasicGroupRankAssigner(), cards);
    }
    public override bool HasArity(int m) {
        if (m != 3) { return false; }
        return true;
    }
}

namespace nornerio.integrated_client.design.game.card.card_area {
    /// <summary>
    /// Defines game-type-&gt;f-group-rank, the map CardGroupSorter uses to choose a ranking
    /// function by :game-type.
    /// </summary>
    public static class group_expr_3 {
        public static void eval() {
            clojure.lang.Var gameTypeRankVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.group", "game-type->f-group-rank");
            // The map gives :gd the gd hand ranking function and gives each of u/eqw-game-types
            // the eqw one. zipmap stops at the end of the type list, so the endless repeat is
            // safe. merge lets later maps win, so if the type list includes :gd, the eqw function
            // replaces the gd one. The functions are read from their vars when this step runs.
            gameTypeRankVar.bindRoot(((clojure.lang.IFn)clojure.lang.RT.var("clojure.core", "merge").getRawRoot()).invoke(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "gd"), clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.group", "cards-with-gd-hand-group-rank").getRawRoot()}), ((clojure.lang.IFn)clojure.lang.RT.var("clojure.core", "zipmap").getRawRoot()).invoke(clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "eqw-game-types").getRawRoot(), ((clojure.lang.IFn)clojure.lang.RT.var("clojure.core", "repeat").getRawRoot()).invoke(clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.group", "cards-with-eqw-hand-group-rank").getRawRoot()))));
            gameTypeRankVar.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "source-span"), clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), 29, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 31, clojure.lang.Keyword.intern((string)null, "end-column"), 77}), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 29, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/group.clj"}));
        }
    }
}

/// <summary>
/// Turns one group-by entry [rank cards] into {:group-rank rank :cards cards}.
/// </summary>
public class GroupRankPairToMap : clojure.lang.AFunction {
    internal static clojure.lang.Keyword GroupRankKeyword = clojure.lang.Keyword.intern((string)null, "group-rank");
    internal static clojure.lang.Keyword CardsKeyword = clojure.lang.Keyword.intern((string)null, "cards");
    internal static clojure.lang.Var NthVar = clojure.lang.RT.var("clojure.core", "nth");


    public GroupRankPairToMap() {}
    public override clojure.lang.APersistentMap invokeTyped(object pair) {
        // nth with a nil default returns nil instead of throwing when the pair is shorter than
        // expected.
        object groupRank = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(pair, 0L, null);
        object cards = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(pair, 1L, null);
        return (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{GroupRankKeyword, groupRank, CardsKeyword, cards});
    }
    public override object invoke(object pair) {
        return invokeTyped(pair);
    }
    public override bool HasArity(int m) {
        if (m != 1) { return false; }
        return true;
    }
}

/// <summary>
/// Layout step for a card area.
/// </summary>
public class CardGroupSorter : clojure.lang.AFunction {
    internal static clojure.lang.Keyword CardAreaHandKeyword = clojure.lang.Keyword.intern("card-area-type", "hand");
    internal static clojure.lang.Keyword StartLineKeyword = clojure.lang.Keyword.intern((string)null, "start-line");
    internal static clojure.lang.Keyword SourceSpanKeyword = clojure.lang.Keyword.intern((string)null, "source-span");
    internal static clojure.lang.Keyword EndColumnKeyword = clojure.lang.Keyword.intern((string)null, "end-column");
    internal static clojure.lang.Keyword CardInGroupsKeyword = clojure.lang.Keyword.intern((string)null, "card-in-groups");
    internal static clojure.lang.Keyword CardGroupsKeyword = clojure.lang.Keyword.intern((string)null, "card-groups");
    internal static clojure.lang.Keyword EntityIdKeyword = clojure.lang.Keyword.intern((string)null, "entity-id");
    internal static clojure.lang.Keyword AreaIdKeyword = clojure.lang.Keyword.intern((string)null, "area-id");
    internal static clojure.lang.Keyword ColumnKeyword = clojure.lang.Keyword.intern((string)null, "column");
    internal static clojure.lang.Keyword GameTypeKeyword = clojure.lang.Keyword.intern((string)null, "game-type");
    internal static clojure.lang.Keyword CardAreaHandForShareKeyword = clojure.lang.Keyword.intern("card-area-type", "hand-for-share");
    internal static clojure.lang.Keyword GroupRankKeyword = clojure.lang.Keyword.intern((string)null, "group-rank");
    internal static clojure.lang.Keyword LineKeyword = clojure.lang.Keyword.intern((string)null, "line");
    internal static clojure.lang.Keyword CardsKeyword = clojure.lang.Keyword.intern((string)null, "cards");
    internal static clojure.lang.Keyword EndLineKeyword = clojure.lang.Keyword.intern((string)null, "end-line");
    internal static clojure.lang.Keyword StartColumnKeyword = clojure.lang.Keyword.intern((string)null, "start-column");
    internal static clojure.lang.Keyword CardsEntityKeyword = clojure.lang.Keyword.intern((string)null, "cards-entity");
    internal static clojure.lang.Var GroupByVar = clojure.lang.RT.var("clojure.core", "group-by");
    internal static clojure.lang.Var NthVar = clojure.lang.RT.var("clojure.core", "nth");
    internal static clojure.lang.Var SortByVar = clojure.lang.RT.var("clojure.core", "sort-by");
    internal static clojure.lang.Var MinusVar = clojure.lang.RT.var("clojure.core", "-");
    internal static clojure.lang.Var ZipmapVar = clojure.lang.RT.var("clojure.core", "zipmap");
    internal static clojure.lang.Var GameTypeRankVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.group", "game-type->f-group-rank");
    internal static clojure.lang.Var AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
    internal static clojure.lang.Var CompVar = clojure.lang.RT.var("clojure.core", "comp");
    internal static clojure.lang.Var SeqVar = clojure.lang.RT.var("clojure.core", "seq");
    internal static clojure.lang.Var MapVar = clojure.lang.RT.var("clojure.core", "map");
    internal static clojure.lang.Var SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");


    public CardGroupSorter() {}
    /// <summary>
    /// Hand areas only: ranks the cards with the game type's group-rank function, then splits them
    /// into :card-groups ({:group-rank :cards}, highest rank first) and indexes each card's group by
    /// entity id in :card-in-groups (entity-id -> card, where the layout puts the laid-out cards).
    /// </summary>
    public override object invoke(object ctx, object @event, object areaArg) {
        // Callers may pass the area either as a map or as a sequence of alternating keys and
        // values. A sequence is turned into a hash map, so the lookups below work for both.
        object isSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(areaArg);
        object area = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(areaArg)) : areaArg;
        // The area type is the first element of :area-id. For example, an :area-id of
        // [:card-area-type/hand 2] has the type :card-area-type/hand.
        object areaType = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(clojure.lang.RT.get(area, AreaIdKeyword), 0L, null);
        // Any area that is not a hand or a hand-for-share is returned as it is, with no groups
        // added.
        if (!(clojure.lang.Util.equiv(areaType, CardAreaHandKeyword) || clojure.lang.Util.equiv(areaType, CardAreaHandForShareKeyword))) {
            return area;
        }
        // Looks up the ranking function by :game-type. When there is no entry, f is nil and the
        // cards keep whatever :group-rank they already carry.
        object f = clojure.lang.RT.get(GameTypeRankVar.getRawRoot(), clojure.lang.RT.get(area, GameTypeKeyword));
        object cards = clojure.lang.RT.get(area, CardsEntityKeyword);
        if (f != null) {
            cards = ((clojure.lang.IFn)f).invoke(ctx, @event, cards);
        }
        // group-by keeps the order of the cards within each group. Sorting the entries by the
        // negated rank puts the highest rank first; ranks 1,5,3 are ordered 5,3,1. This needs
        // every :group-rank to be a number, since - is applied to it.
        object groups = ((clojure.lang.IFn)MapVar.getRawRoot()).invoke(new GroupRankPairToMap(), ((clojure.lang.IFn)SortByVar.getRawRoot()).invoke(((clojure.lang.IFn)CompVar.getRawRoot()).invoke(MinusVar.getRawRoot(), FirstVar.getRawRoot()), ((clojure.lang.IFn)GroupByVar.getRawRoot()).invoke(GroupRankKeyword, cards)));
        // Maps each :entity-id to its card. If two cards share an id, the later card replaces the
        // earlier one.
        object cardInGroups = ((clojure.lang.IFn)ZipmapVar.getRawRoot()).invoke(((clojure.lang.IFn)MapVar.getRawRoot()).invoke(EntityIdKeyword, cards), cards);
        // into [] realizes the possibly lazy ranked cards into a vector. The area's :cards-entity
        // then holds the ranked cards alongside the new groups and index.
        return ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(area, CardsEntityKeyword, ((clojure.lang.IFn)IntoVar.getRawRoot()).invoke(clojure.lang.PersistentVector.EMPTY, cards), CardGroupsKeyword, groups, CardInGroupsKeyword, cardInGroups);
    }
    /// <summary>
    /// These static fields are declared after invoke, but C# initializes all of them before any
    /// instance method can run.
    /// </summary>
    internal static clojure.lang.Var FirstVar = clojure.lang.RT.var("clojure.core", "first");
    internal static clojure.lang.Var IntoVar = clojure.lang.RT.var("clojure.core", "into");
    public override bool HasArity(int m) {
        if (m != 3) { return false; }
        return true;
    }
}

/// <summary>
/// Takes an index and a {:group-rank :cards} group and adds :combi and :group-frame to it.
/// </summary>
public class CombiFrameBuilder : clojure.lang.AFunction {
    internal static clojure.lang.Keyword ColorKeyword = clojure.lang.Keyword.intern((string)null, "color");
    internal static clojure.lang.Keyword CombiKeyword = clojure.lang.Keyword.intern((string)null, "combi");
    internal static clojure.lang.Keyword GroupFrameKeyword = clojure.lang.Keyword.intern((string)null, "group-frame");
    internal static clojure.lang.Keyword CardKeyword = clojure.lang.Keyword.intern((string)null, "card");
    internal static clojure.lang.Keyword RenderIdKeyword = clojure.lang.Keyword.intern((string)null, "render-id");
    internal static clojure.lang.Keyword CombiTypeKeyword = clojure.lang.Keyword.intern((string)null, "combi-type");
    internal static clojure.lang.Keyword CardsKeyword = clojure.lang.Keyword.intern((string)null, "cards");
    internal static clojure.lang.Keyword GroupRankByDragKeyword = clojure.lang.Keyword.intern((string)null, "group-rank-by-drag");
    internal static clojure.lang.Var FirstVar = clojure.lang.RT.var("clojure.core", "first");
    internal static clojure.lang.Var SomeVar = clojure.lang.RT.var("clojure.core", "some");
    internal static clojure.lang.Var AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
    internal static clojure.lang.Var SeqVar = clojure.lang.RT.var("clojure.core", "seq");
    internal static clojure.lang.Var MapVar = clojure.lang.RT.var("clojure.core", "map");
    internal static clojure.lang.Var CombiTypeFrameColorVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.group", "combi-type->frame-color");
    internal static clojure.lang.Var SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");


    /// <summary>
    /// CardLookup is called with state and the cards' :card values, and the first result becomes
    /// the group's :combi. Both fields must be set before invoke is called.
    /// </summary>
    internal object CardLookup;
    internal object state;

    public CombiFrameBuilder() {}
    public override object invoke(object idx, object groupArg) {
        object isSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(groupArg);
        object group = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)groupArg)) : groupArg;
        object cards = clojure.lang.RT.get(group, CardsKeyword);
        object combi = ((clojure.lang.IFn)FirstVar.getRawRoot()).invoke(((clojure.lang.IFn)CardLookup).invoke(state, ((clojure.lang.IFn)MapVar.getRawRoot()).invoke(CardKeyword, cards)));
        // A group gets a frame only if at least one of its cards has a truthy :group-rank-by-drag.
        // Groups that come only from the default grouping stay unframed.
        object rankByDrag = ((clojure.lang.IFn)SomeVar.getRawRoot()).invoke(GroupRankByDragKeyword, cards);
        // The frame colour comes from the combi's :combi-type through combi-type->frame-color. If
        // there is no combi, :combi-type is nil and the colour lookup receives nil.
        object frameColor = (rankByDrag is bool ? (bool)rankByDrag : rankByDrag != null) ? ((clojure.lang.IFn)CombiTypeFrameColorVar.getRawRoot()).invoke(CombiTypeKeyword.invoke(combi)) : null;
        // The index becomes the frame's :render-id. For example, idx 2 with a colour c gives
        // {:render-id 2 :color c}. A nil or false colour means no frame.
        object groupFrame = (frameColor is bool ? (bool)frameColor : frameColor != null) ? clojure.lang.RT.mapUniqueKeys(new object[]{RenderIdKeyword, idx, ColorKeyword, frameColor}) : null;
        // :group-frame is always associated, even when it is nil. Code that reads it therefore
        // sees nil rather than a missing key.
        return ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(group, CombiKeyword, combi, GroupFrameKeyword, groupFrame);
    }
    public override bool HasArity(int m) {
        if (m != 2) { return false; }
        return true;
    }
}

/// <summary>
/// Reducing step that copies one group's frame onto one card's entry in the card-in-groups map.
/// </summary>
public class GroupFrameAssocIn : clojure.lang.AFunction {
    internal static clojure.lang.Keyword EntityIdKeyword = clojure.lang.Keyword.intern((string)null, "entity-id");
    internal static clojure.lang.Keyword GroupFrameKeyword = clojure.lang.Keyword.intern("card-effect", "group-frame");
    internal static clojure.lang.Var SeqVar = clojure.lang.RT.var("clojure.core", "seq");
    internal static clojure.lang.Var SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
    internal static clojure.lang.Var AssocInVar = clojure.lang.RT.var("clojure.core", "assoc-in");


    /// <summary>
    /// The frame of the group that GroupFrameReducer is folding. It may be nil.
    /// </summary>
    internal object Frame;

    public GroupFrameAssocIn() {}
    /// <summary>
    /// Writes Frame as the :card-effect/group-frame of the card's entry in card-in-groups.
    /// </summary>
    public override object invoke(object cs, object card) {
        // assoc-in creates the entry if no card has this entity id. When Frame is nil, it stores
        // nil under the key instead of removing it.
        return ((clojure.lang.IFn)AssocInVar.getRawRoot()).invoke(cs, clojure.lang.RT.vector(EntityIdKeyword.invoke(card), GroupFrameKeyword), Frame);
    }
    public override bool HasArity(int m) {
        if (m != 2) { return false; }
        return true;
    }
}

/// <summary>
/// Reducing step over groups: it folds one group's frame into the card-in-groups map cs.
/// </summary>
public class GroupFrameReducer : clojure.lang.AFunction {
    internal static clojure.lang.Keyword StartLineKeyword = clojure.lang.Keyword.intern((string)null, "start-line");
    internal static clojure.lang.Keyword SourceSpanKeyword = clojure.lang.Keyword.intern((string)null, "source-span");
    internal static clojure.lang.Keyword EndColumnKeyword = clojure.lang.Keyword.intern((string)null, "end-column");
    internal static clojure.lang.Keyword GroupFrameKeyword = clojure.lang.Keyword.intern((string)null, "group-frame");
    internal static clojure.lang.Keyword EntityIdKeyword = clojure.lang.Keyword.intern((string)null, "entity-id");
    internal static clojure.lang.Keyword ColumnKeyword = clojure.lang.Keyword.intern((string)null, "column");
    internal static clojure.lang.Keyword LineKeyword = clojure.lang.Keyword.intern((string)null, "line");
    internal static clojure.lang.Keyword CardsKeyword = clojure.lang.Keyword.intern((string)null, "cards");
    internal static clojure.lang.Keyword EndLineKeyword = clojure.lang.Keyword.intern((string)null, "end-line");
    internal static clojure.lang.Keyword StartColumnKeyword = clojure.lang.Keyword.intern((string)null, "start-column");
    internal static clojure.lang.Keyword CardEffectGroupFrameKeyword = clojure.lang.Keyword.intern("card-effect", "group-frame");
    internal static clojure.lang.Var ReduceVar = clojure.lang.RT.var("clojure.core", "reduce");
    internal static clojure.lang.Var SeqVar = clojure.lang.RT.var("clojure.core", "seq");
    internal static clojure.lang.Var SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
    internal static clojure.lang.Var AssocInVar = clojure.lang.RT.var("clojure.core", "assoc-in");


    public GroupFrameReducer() {}
    public override object invoke(object cs, object groupArg) {
        object isSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(groupArg);
        // As in CardGroupSorter, a group passed as a key-value sequence is turned into a map
        // first.
        object group = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)groupArg)) : groupArg;
        object groupFrame = clojure.lang.RT.get(group, GroupFrameKeyword);
        object cards = clojure.lang.RT.get(group, CardsKeyword);
        clojure.lang.IFn reduce = (clojure.lang.IFn)ReduceVar.getRawRoot();
        GroupFrameAssocIn assocIn = new GroupFrameAssocIn();
        assocIn.Frame = groupFrame;
        // Reduces over the group's cards with cs as the starting value, so each card's entry
        // receives this group's frame. A group with no cards returns cs unchanged.
        return reduce.invoke(assocIn.withMeta(clojure.lang.RT.mapUniqueKeys(new object[]{LineKeyword, 84, ColumnKeyword, 33, SourceSpanKeyword, clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKeyword, 84, StartColumnKeyword, 33, EndLineKeyword, 85, EndColumnKeyword, 96})})), cs, cards);
    }
    public override bool HasArity(int m) {
        if (m != 2) { return false; }
        return true;
    }
}

/// <summary>
/// Per-card function that removes :card-effect/group-frame from a card map. A card without that key
/// comes back equal to its input.
/// </summary>
public class GroupFrameRemover : clojure.lang.AFunction {
    internal static clojure.lang.Keyword GroupFrameKeyword = clojure.lang.Keyword.intern("card-effect", "group-frame");
    internal static clojure.lang.Var DissocVar = clojure.lang.RT.var("clojure.core", "dissoc");


    public GroupFrameRemover() {}
    public override object invoke(object m) {
        return ((clojure.lang.IFn)DissocVar.getRawRoot()).invoke(m, GroupFrameKeyword);
    }
    public override bool HasArity(int m) {
        if (m != 1) { return false; }
        return true;
    }
}

