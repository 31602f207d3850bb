/*
 * Applies area buffs to card areas. A card-buff hyperlink reaches CardBuffOpener through the
 * open-hyperlink multimethod. The opener stores the whole link under [area-buffs-key area-id] for
 * each area it lists, by one :db/assoc-in per area, and asks for a refresh-card event.
 * AreaWithBuff later reads that map back from the context's :db-kv and dispatches on the stored
 * link's :buff-type, rewriting the area's cards through update-area-cards from the utils
 * namespace. The explode-move path builds one CardWithBuff per area, holding the context's
 * f-explode-move-buff and the link; card-with-buff exposes the same per-card step as a
 * three-argument Var.
 */
using clojure.lang;
//nornerio/integrated_client/design/game/card/card_area/card_buff.clj

/// <summary>
/// Runs the top-level forms of card-buff in order: the ns form, the db key of the buffs, the
/// card-buff link opener, then the area and card updaters.
/// </summary>
public static class Bootstrap {
    /// <summary>
    /// Order matters. The ns step loads nornerio.hyperlink and the utils namespace, which
    /// card_buff_expr_2 and AreaWithBuff depend on, and area-buffs-key is bound before any link can
    /// be opened.
    /// </summary>
    public static void Initialize() {
        nornerio.card_area.card_buff_expr_0.eval();
        nornerio.card_area.card_buff_expr_1.eval();
        nornerio.card_area.card_buff_expr_2.eval();
        nornerio.card_area.card_buff_expr_3.eval();
        nornerio.card_area.card_buff_expr_4.eval();
    }
}

/// <summary>
/// Refers clojure.core and requires nornerio.hyperlink as hl and the card-area utils as u.
/// </summary>
public class CardBuffRequire : AFunction {
    internal static Var ReferVar;
    internal static Var RequireVar;
    static CardBuffRequire() {
        ReferVar = RT.var("clojure.core", "refer");
        RequireVar = RT.var("clojure.core", "require");
    }
    public override object invoke() {
        // An empty binding frame is pushed and always popped in finally, so the stack stays
        // balanced if refer or require throws.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try {
            ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
            // Loads both namespaces and adds the aliases hl and u to the namespace in-ns has just
            // made current.
            return ((IFn)RequireVar.getRawRoot()).invoke(RT.vector(Symbol.intern(null, "nornerio.hyperlink"), Keyword.intern(null, "as"), Symbol.intern(null, "hl")), RT.vector(Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.utils"), Keyword.intern(null, "as"), Symbol.intern(null, "u")));
        } finally {
            Var.popThreadBindings();
        }
    }
    public override bool HasArity(int arity) {
        return arity == 0;
    }
}

/// <summary>
/// Adds card-buff to *loaded-libs*; commute needs the transaction the ns step opens.
/// </summary>
public class CardBuffLibRegistrar : AFunction {
    internal static Var CommuteVar;
    internal static Var ConjVar;
    internal static Var DerefVar;
    static CardBuffLibRegistrar() {
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
        DerefVar = RT.var("clojure.core", "deref");
    }
    public override object invoke() {
        // Deref of the *loaded-libs* Var yields its ref; commute conjes the namespace symbol into
        // that set, so repeated loads leave one entry.
        return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.card-buff"));
    }
    public override bool HasArity(int arity) {
        return arity == 0;
    }
}

/// <summary>
/// Opens a card-buff link ({:buff-type .. :buff-area [area-id ..]}): stores the link as the buff of
/// each of its areas and refreshes the cards, so the card area applies it on its next render.
/// </summary>
public class CardBuffOpener : AFunction {
    internal static Keyword HyperlinkKey;
    internal static Keyword BuffAreaKey;
    internal static Keyword DbTxKey;
    internal static Keyword DbAssocInKey;
    internal static Keyword EventsKey;
    internal static Keyword EventIdKey;
    internal static Keyword RefreshCardKey;
    internal static Var AreaBuffsKeyVar;
    internal static Var MapvVar;
    static CardBuffOpener() {
        HyperlinkKey = Keyword.intern(null, "hyperlink");
        BuffAreaKey = Keyword.intern(null, "buff-area");
        DbTxKey = Keyword.intern(null, "db-tx");
        DbAssocInKey = Keyword.intern("db", "assoc-in");
        EventsKey = Keyword.intern(null, "events");
        EventIdKey = Keyword.intern(null, "event-id");
        RefreshCardKey = Keyword.intern("event-id", "refresh-card");
        // Holds the Var, not its value, so the key is read at each call, after card_buff_expr_1
        // has bound it.
        AreaBuffsKeyVar = RT.var("nornerio.integrated-client.design.game.card.card-area.card-buff", "area-buffs-key");
        MapvVar = RT.var("clojure.core", "mapv");
    }
    public override object invoke(object ctx, object @event) {
        object hyperlink = HyperlinkKey.invoke(@event);
        // Builds one assoc-in op per area id. For :buff-area [:a1 :a2] the tx is [[:db/assoc-in [k
        // :a1] link] [:db/assoc-in [k :a2] link]], where k is the value of area-buffs-key. The
        // whole link, :buff-type included, is stored, and AreaWithBuff later dispatches on it. An
        // empty or absent :buff-area gives an empty tx.
        object tx = ((IFn)MapvVar.getRawRoot()).invoke(new BuffAssocTx() { Buff = hyperlink }, BuffAreaKey.invoke(hyperlink));
        // The refresh event is requested even when tx is empty; the result is {:db-tx tx :events
        // [{:event-id :event-id/refresh-card}]}.
        return RT.mapUniqueKeys(DbTxKey, tx, EventsKey, RT.vector(RT.mapUniqueKeys(EventIdKey, RefreshCardKey)));
    }
    public override bool HasArity(int arity) {
        return arity == 2;
    }
}

/// <summary>
/// Builds the transaction op for one area. Buff is set once at construction and shared by every op,
/// so all listed areas store the same link value.
/// </summary>
public class BuffAssocTx : AFunction {
    internal object Buff;
    public override object invoke(object areaId) {
        // The path [area-buffs-key area-id] matches AreaWithBuff's lookup, which calls db-kv with
        // area-buffs-key and then gets the area's :area-id.
        return RT.vector(CardBuffOpener.DbAssocInKey, RT.vector(CardBuffOpener.AreaBuffsKeyVar.getRawRoot(), areaId), Buff);
    }
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}

/// <summary>
/// card-with-buff: a card under an explode-move buff is pushed by the offset the context's
/// f-explode-move-buff works out for its entity (kept on the card as :buff, so it is drawn once).
/// </summary>
public class CardWithBuff : AFunction {
    internal static Keyword BuffKey;
    internal static Keyword EntityIdKey;
    internal static Keyword MoveOffsetKey;
    internal static Keyword PositionKey;
    internal static Keyword RotationKey;
    internal static Var AssocVar;
    internal static Var MapvVar;
    internal static Var PlusVar;
    /// <summary>
    /// Set by AreaWithBuff or CardWithBuffFn before invoke; it must be callable with an entity id
    /// and the buff link.
    /// </summary>
    internal object FExplode;
    internal object Buff;
    static CardWithBuff() {
        BuffKey = Keyword.intern(null, "buff");
        EntityIdKey = Keyword.intern(null, "entity-id");
        MoveOffsetKey = Keyword.intern(null, "move-offset");
        PositionKey = Keyword.intern(null, "position");
        RotationKey = Keyword.intern(null, "rotation");
        AssocVar = RT.var("clojure.core", "assoc");
        MapvVar = RT.var("clojure.core", "mapv");
        PlusVar = RT.var("clojure.core", "+");
    }
    public override object invoke(object card) {
        // A buff already on the card is reused, so FExplode is called only for cards that have no
        // :buff yet.
        object buff = BuffKey.invoke(card) ?? ((IFn)FExplode).invoke(EntityIdKey.invoke(card), Buff);
        // A buff without :move-offset leaves position and rotation as they are.
        object offset = MoveOffsetKey.invoke(buff);
        // The buff is stored on the card even when it carries no offset.
        object c = ((IFn)AssocVar.getRawRoot()).invoke(card, BuffKey, buff);
        if (offset == null) {
            return c;
        }
        object pos = PositionKey.invoke(c);
        object rot = RotationKey.invoke(c);
        // Each vector is added element-wise with mapv +, which stops at the shorter vector:
        // position [1 0 2] plus offset position [0.5 0 0] gives [1.5 0 2]. A card without a
        // position or rotation takes the offset's value as it is.
        return ((IFn)AssocVar.getRawRoot()).invoke(c, PositionKey, pos == null ? PositionKey.invoke(offset) : ((IFn)MapvVar.getRawRoot()).invoke(PlusVar.getRawRoot(), pos, PositionKey.invoke(offset)), RotationKey, rot == null ? RotationKey.invoke(offset) : ((IFn)MapvVar.getRawRoot()).invoke(PlusVar.getRawRoot(), rot, RotationKey.invoke(offset)));
    }
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}

/// <summary>
/// area-with-buff: applies the buff stored for the area: reset-custom-group drops the player's drag
/// grouping (:group-rank-by-drag) of its cards, explode-move pushes its cards; an area without a buff
/// is returned as it is.
/// </summary>
public class AreaWithBuff : AFunction {
    internal static Keyword DbKvKey;
    internal static Keyword AreaIdKey;
    internal static Keyword BuffTypeKey;
    internal static Keyword ResetCustomGroupKey;
    internal static Keyword ExplodeMoveKey;
    internal static Keyword GroupRankByDragKey;
    internal static Keyword FExplodeKey;
    internal static Var AreaBuffsKeyVar;
    internal static Var UpdateAreaCardsVar;
    internal static Var DissocVar;
    internal static Var PartialVar;
    static AreaWithBuff() {
        DbKvKey = Keyword.intern(null, "db-kv");
        AreaIdKey = Keyword.intern(null, "area-id");
        BuffTypeKey = Keyword.intern(null, "buff-type");
        ResetCustomGroupKey = Keyword.intern("buff-type", "reset-custom-group");
        ExplodeMoveKey = Keyword.intern("buff-type", "explode-move");
        GroupRankByDragKey = Keyword.intern(null, "group-rank-by-drag");
        FExplodeKey = Keyword.intern("design", "f-explode-move-buff");
        AreaBuffsKeyVar = RT.var("nornerio.integrated-client.design.game.card.card-area.card-buff", "area-buffs-key");
        UpdateAreaCardsVar = RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "update-area-cards");
        DissocVar = RT.var("clojure.core", "dissoc");
        PartialVar = RT.var("clojure.core", "partial");
    }
    public override object invoke(object ctx, object @event, object area) {
        object dbKv = DbKvKey.invoke(ctx);
        // db-kv is called as a function with the buffs key. With no :db-kv, buffs is nil, RT.get
        // on nil gives nil, and the area falls through unchanged.
        object buffs = dbKv == null ? null : ((IFn)dbKv).invoke(AreaBuffsKeyVar.getRawRoot());
        object buff = RT.get(buffs, AreaIdKey.invoke(area));
        object buffType = BuffTypeKey.invoke(buff);
        // Util.equiv compares the keywords by value; a nil buff-type matches neither branch.
        if (Util.equiv(buffType, ResetCustomGroupKey)) {
            // partial binds the key first. DissocFlipped takes the key and then the card, so each
            // card c becomes (dissoc c :group-rank-by-drag).
            return ((IFn)UpdateAreaCardsVar.getRawRoot()).invoke(area, ((IFn)PartialVar.getRawRoot()).invoke(new DissocFlipped(), GroupRankByDragKey));
        }
        // explode-move applies only when ctx carries :design/f-explode-move-buff; without it the
        // area is returned as it is.
        if (Util.equiv(buffType, ExplodeMoveKey) && FExplodeKey.invoke(ctx) != null) {
            // A fresh CardWithBuff per call carries this area's link and the context's function to
            // every card of the area.
            return ((IFn)UpdateAreaCardsVar.getRawRoot()).invoke(area, new CardWithBuff() { FExplode = FExplodeKey.invoke(ctx), Buff = buff });
        }
        return area;
    }
    public override bool HasArity(int arity) {
        return arity == 3;
    }
}

public class CardWithBuffFn : AFunction {
    /// <summary>
    /// Builds a one-off CardWithBuff, so the Var takes the function, buff and card as plain
    /// arguments.
    /// </summary>
    public override object invoke(object fExplode, object buff, object card) {
        return new CardWithBuff() { FExplode = fExplode, Buff = buff }.invoke(card);
    }
    public override bool HasArity(int arity) {
        return arity == 3;
    }
}

public class DissocFlipped : AFunction {
    public override object invoke(object key, object m) {
        // The argument order is swapped so that partial can bind the key and leave the map as the
        // last argument.
        return ((IFn)AreaWithBuff.DissocVar.getRawRoot()).invoke(m, key);
    }
    public override bool HasArity(int arity) {
        return arity == 2;
    }
}

namespace nornerio.card_area {
    public static class card_buff_expr_0 {
        public static void eval() {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.card-buff"));
            ((IFn)new CardBuffRequire()).invoke();
            // Runs last in the ns step, so the lib is marked loaded only once its namespace and
            // requires are in place.
            LockingTransaction.runInTransaction(new CardBuffLibRegistrar());
        }
    }
    public static class card_buff_expr_1 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.card-buff", "area-buffs-key");
            // A namespace-qualified keyword, so it cannot clash with an unqualified :area-buffs
            // key in db-kv.
            v.bindRoot(Keyword.intern("nornerio.integrated-client.design.game.card.card-area.card-buff", "area-buffs"));
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"), "db-kv key of the card buffs: {area-id buff-link}"));
        }
    }
    public static class card_buff_expr_2 {
        /// <summary>
        /// The cast needs open-hyperlink's root to be a MultiFn, which requires card_buff_expr_0 to
        /// have loaded nornerio.hyperlink first. Links dispatching to :hyperlink.type/card-buff
        /// then reach CardBuffOpener, and addMethod replaces any earlier method for that value.
        /// </summary>
        public static void eval() {
            ((MultiFn)RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot()).addMethod(Keyword.intern("hyperlink.type", "card-buff"), new CardBuffOpener());
        }
    }
    public static class card_buff_expr_3 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.card-buff", "card-with-buff");
            // bindRoot replaces any earlier root, so re-evaluation installs a fresh
            // CardWithBuffFn.
            v.bindRoot(new CardWithBuffFn());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"), "Card pushed by the explode-move buff of its area", Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "f-explode-move-buff"), Symbol.intern(null, "buff"), Symbol.intern(null, "card")) })));
        }
    }
    public static class card_buff_expr_4 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.card-buff", "area-with-buff");
            // Takes the context, the event and the card area, matching the arglists set below.
            v.bindRoot(new AreaWithBuff());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "ctx"), Symbol.intern(null, "event"), Symbol.intern(null, "card-area")) }), Keyword.intern(null, "doc"), "Card area with the buff stored for it applied"));
        }
    }
}
