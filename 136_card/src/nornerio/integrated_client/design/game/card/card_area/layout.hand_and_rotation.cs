/*
 * Binds two layout functions and two rotation vectors into Clojure vars, and implements the
 * functions as AFunction subclasses. The hand-layout function turns its area argument into a map
 * and checks its :game-type against eqw-game-types. It then hands off either to
 * area-with-group-layout, with a config from gd-hand-cfg-for, or to area-with-row-group-layout,
 * with a config looked up per game type. The default-rotation function looks up the area's
 * :area-id in area-id->rotation, falling back to default-rot, and passes the area and a
 * RotationSetterFn carrying that value to update-area-cards. Every collaborator is read through a
 * var root at call time, so the layout_expr_ eval methods that bind those roots must run first,
 * with covered-rot bound before area-id->rotation.
 */
using clojure.lang;

/// <summary>
/// Three-argument function (ctx, event, area) bound to area-with-hand-layout; it picks one of two
/// layout routines per game type.
/// </summary>
public class HandLayoutFn : AFunction
{
    internal static Keyword GameTypeKey;
    /// <summary>
    /// Vars are resolved once here, but their roots are dereferenced on every invoke, so rebinding
    /// a root changes the next call's behaviour without touching this class.
    /// </summary>
    internal static Var EqwHandCfgVar, GdHandCfgForVar, AreaWithGroupLayoutVar, GameTypeToEqwHandCfgVar, AreaWithRowGroupLayoutVar, EqwGameTypesVar, SeqVar, SeqPVar;

    /// <summary>
    /// RT.var interns a var even if its namespace has not defined it yet, so resolving here does
    /// not depend on load order; only dereferencing at invoke time does.
    /// </summary>
    static HandLayoutFn()
    {
        // static runtime vars/keywords
        GameTypeKey = Keyword.intern((string)null, "game-type");
        EqwHandCfgVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "eqw-hand-cfg");
        GdHandCfgForVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "gd-hand-cfg-for");
        AreaWithGroupLayoutVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-with-group-layout");
        GameTypeToEqwHandCfgVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "game-type->eqw-hand-cfg");
        AreaWithRowGroupLayoutVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-with-row-group-layout");
        EqwGameTypesVar = RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "eqw-game-types");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPVar = RT.var("clojure.core", "seq?");
    }

    public HandLayoutFn()
    {
    }

    /// <summary>
    /// Returns whatever the chosen layout function returns; ctx, event and the normalised area are
    /// forwarded unchanged in both branches.
    /// </summary>
    public override object invoke(object ctx, object @event, object areaArg)
    {
        object raw = areaArg;
        // A seq argument is treated as keyword-style arguments, so seq? decides whether the area
        // must first be turned into a map.
        var isSeq = ((IFn)SeqPVar.getRawRoot()).invoke(raw);
        // Truthiness follows Clojure: a boolean counts as its own value, anything else counts as
        // true when not null. For a seq such as (:game-type g :area-id a), the alternating keys
        // and values become the map {:game-type g, :area-id a}; a map or any other non-seq value
        // is used as is.
        var areaMap = (isSeq is bool ? (bool)isSeq : isSeq != null)
            ? PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)raw))
            : raw;
        var area = areaMap;
        // RT.get yields null when the key is absent, and that null is then passed to
        // eqw-game-types like any other game type.
        var gameType = RT.get(areaMap, (object)GameTypeKey);
        var isEqwType = ((IFn)EqwGameTypesVar.getRawRoot()).invoke(gameType);
        object result;
        // A null or false result from eqw-game-types takes the group layout; any other result
        // takes the row layout.
        if (!(isEqwType is bool ? (bool)isEqwType : isEqwType != null))
        {
            // gd-hand-cfg-for computes the config from ctx and the area, and
            // area-with-group-layout receives it as its first argument.
            result = ((IFn)AreaWithGroupLayoutVar.getRawRoot()).invoke((object)((IFn)GdHandCfgForVar.getRawRoot()).invoke(ctx, area), ctx, @event, area);
        }
        else
        {
            // Per-type config from the game-type->eqw-hand-cfg map; a game type missing from that
            // map falls back to the shared eqw-hand-cfg root.
            var handCfg = RT.get(GameTypeToEqwHandCfgVar.getRawRoot(), gameType, EqwHandCfgVar.getRawRoot());
            result = ((IFn)AreaWithRowGroupLayoutVar.getRawRoot()).invoke(handCfg, ctx, @event, area);
        }
        return result;
    }

    /// <summary>
    /// Reports arity 3 only, matching the single invoke overload.
    /// </summary>
    public override bool HasArity(int p0)
    {
        if (p0 != 3)
        {
            return false;
        }

        return true;
    }
}

/// <summary>
/// One-argument function that returns its argument with :rotation set to the rot field via assoc.
/// </summary>
public class RotationSetterFn : AFunction
{
    internal static Keyword RotationKey;
    internal static Var AssocVar;
    /// <summary>
    /// Rotation written on each call. DefaultRotationLayoutFn assigns it right after construction;
    /// it stays null if a caller never sets it.
    /// </summary>
    internal object rot;

    static RotationSetterFn()
    {
        // static runtime vars/keywords
        RotationKey = Keyword.intern((string)null, "rotation");
        AssocVar = RT.var("clojure.core", "assoc");
    }

    public RotationSetterFn()
    {
    }

    public override object invoke(object card)
    {
        // On a persistent map, assoc returns a new map and leaves the card passed in unchanged.
        return ((IFn)AssocVar.getRawRoot()).invoke(card, (object)RotationKey, this.rot);
    }

    public override bool HasArity(int p0)
    {
        if (p0 != 1)
        {
            return false;
        }

        return true;
    }
}

/* nornerio.integrated-client.design.game.card.card-area.layout/area-with-default-rotation */
public class DefaultRotationLayoutFn : AFunction
{
    internal static Keyword RotationKey, AreaIdKey;
    /// <summary>
    /// Same late-bound pattern as HandLayoutFn: var roots are read on each invoke, not here.
    /// </summary>
    internal static Var AreaIdRotationVar, AssocVar, SeqVar, SeqPVar, UpdateAreaCardsVar, DefaultRotVar;

    static DefaultRotationLayoutFn()
    {
        // static runtime vars/keywords
        RotationKey = Keyword.intern((string)null, "rotation");
        AreaIdKey = Keyword.intern((string)null, "area-id");
        AreaIdRotationVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-id->rotation");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPVar = RT.var("clojure.core", "seq?");
        UpdateAreaCardsVar = RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "update-area-cards");
        DefaultRotVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "default-rot");
    }

    public DefaultRotationLayoutFn()
    {
        
    }

    /// <summary>
    /// Returns what update-area-cards returns for the normalised card area and a setter holding the
    /// chosen rotation.
    /// </summary>
    public override object invoke(object ctx, object @event, object cardAreaArg)
    {
        object raw = cardAreaArg;
        // Same seq-to-map normalisation as HandLayoutFn, so keyword-style seq arguments are
        // accepted here too.
        var isSeq = ((IFn)SeqPVar.getRawRoot()).invoke(raw);
        var cardAreaMap = (isSeq is bool ? (bool)isSeq : isSeq != null)
            ? PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)raw))
            : raw;
        var cardArea = cardAreaMap;
        var areaId = RT.get(cardAreaMap, (object)AreaIdKey);
        // Lookup with default: area-id [:card-area-type/deal-hand 2] is a key of area-id->rotation
        // and yields covered-rot [0 0 180]. [:card-area-type/deal-hand 0] is not a key and yields
        // default-rot [0 0 0], as does a missing :area-id.
        var rotation = RT.get(AreaIdRotationVar.getRawRoot(), areaId, DefaultRotVar.getRawRoot());
        var updateAreaCards = (IFn)UpdateAreaCardsVar.getRawRoot();
        object target = cardArea;
        // A fresh setter per call keeps each call's rotation in its own instance, since rot is
        // mutable instance state.
        RotationSetterFn setter = new RotationSetterFn();
        // Must be assigned before the setter is handed to update-area-cards; otherwise assoc would
        // write null as the rotation.
        setter.rot = rotation;
        return updateAreaCards.invoke(target, (object)setter);
    }

    public override bool HasArity(int p0)
    {
        if (p0 != 3)
        {
            return false;
        }

        return true;
    }
}

namespace nornerio.integrated_client.design.game.card.card_area
{
    public static class layout_expr_21
    {
        /// <summary>
        /// Binds area-with-hand-layout to a new HandLayoutFn and attaches arglists, doc and
        /// source-position metadata. The arglist records that the third argument is destructured
        /// for :game-type and kept whole as area.
        /// </summary>
        public static void eval()
        {
            var p0 = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-with-hand-layout");
            p0.bindRoot((object)new HandLayoutFn());
            p0.setMeta((IPersistentMap)(object)(APersistentMap)(object)RT.mapUniqueKeys(new object[12]{Keyword.intern((string)null, "arglists"), PersistentList.create((System.Collections.IList)(object)new object[1]{(APersistentVector)(object)RT.vector(new object[3]{Symbol.intern((string)null, "ctx"), Symbol.intern((string)null, "event"), (APersistentMap)(object)RT.mapUniqueKeys(new object[4]{Keyword.intern((string)null, "keys"), (APersistentVector)(object)RT.vector(new object[1]{Symbol.intern((string)null, "game-type")}), Keyword.intern((string)null, "as"), Symbol.intern((string)null, "area")})})}), Keyword.intern((string)null, "doc"), "手牌分组布局。掼蛋用列分组布局，eqw类用行排列布局。", Keyword.intern((string)null, "source-span"), (APersistentMap)(object)RT.mapUniqueKeys(new object[8]{Keyword.intern((string)null, "start-line"), (object)270, Keyword.intern((string)null, "start-column"), (object)2, Keyword.intern((string)null, "end-line"), (object)276, Keyword.intern((string)null, "end-column"), (object)73}), Keyword.intern((string)null, "column"), (object)2, Keyword.intern((string)null, "line"), (object)270, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"}));
        }
    }

    public static class layout_expr_22
    {
        /// <summary>
        /// Binds default-rot, the fallback rotation used whenever an area id has no entry in
        /// area-id-&gt;rotation.
        /// </summary>
        public static void eval()
        {
            var p0 = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "default-rot");
            p0.bindRoot((object)(APersistentVector)(object)RT.vector(new object[3]{0L, 0L, 0L}));
            p0.setMeta((IPersistentMap)(object)(APersistentMap)(object)RT.mapUniqueKeys(new object[8]{Keyword.intern((string)null, "source-span"), (APersistentMap)(object)RT.mapUniqueKeys(new object[8]{Keyword.intern((string)null, "start-line"), (object)280, Keyword.intern((string)null, "start-column"), (object)2, Keyword.intern((string)null, "end-line"), (object)280, Keyword.intern((string)null, "end-column"), (object)26}), Keyword.intern((string)null, "column"), (object)2, Keyword.intern((string)null, "line"), (object)280, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"}));
        }
    }

    public static class layout_expr_23
    {
        /// <summary>
        /// Binds covered-rot. It has to be bound before layout_expr_24 runs, because that map
        /// copies this root's value when it is evaluated.
        /// </summary>
        public static void eval()
        {
            var p0 = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "covered-rot");
            p0.bindRoot((object)(APersistentVector)(object)RT.vector(new object[3]{0L, 0L, 180L}));
            p0.setMeta((IPersistentMap)(object)(APersistentMap)(object)RT.mapUniqueKeys(new object[8]{Keyword.intern((string)null, "source-span"), (APersistentMap)(object)RT.mapUniqueKeys(new object[8]{Keyword.intern((string)null, "start-line"), (object)281, Keyword.intern((string)null, "start-column"), (object)2, Keyword.intern((string)null, "end-line"), (object)281, Keyword.intern((string)null, "end-column"), (object)28}), Keyword.intern((string)null, "column"), (object)2, Keyword.intern((string)null, "line"), (object)281, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"}));
        }
    }

    public static class layout_expr_24
    {
        public static void eval()
        {
            var p0 = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-id->rotation");
            // Five area ids map to covered-rot: init-deck 0, deal-hand 1 to 3, and bottom 0. Each
            // value is the root read at this moment, so later rebinding covered-rot does not
            // update this map.
            p0.bindRoot((object)(APersistentMap)(object)RT.mapUniqueKeys(new object[10]{(APersistentVector)(object)RT.vector(new object[2]{Keyword.intern("card-area-type", "init-deck"), 0L}), RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "covered-rot").getRawRoot(), (APersistentVector)(object)RT.vector(new object[2]{Keyword.intern("card-area-type", "deal-hand"), 1L}), RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "covered-rot").getRawRoot(), (APersistentVector)(object)RT.vector(new object[2]{Keyword.intern("card-area-type", "deal-hand"), 2L}), RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "covered-rot").getRawRoot(), (APersistentVector)(object)RT.vector(new object[2]{Keyword.intern("card-area-type", "deal-hand"), 3L}), RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "covered-rot").getRawRoot(), (APersistentVector)(object)RT.vector(new object[2]{Keyword.intern("card-area-type", "bottom"), 0L}), RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "covered-rot").getRawRoot()}));
            p0.setMeta((IPersistentMap)(object)(APersistentMap)(object)RT.mapUniqueKeys(new object[8]{Keyword.intern((string)null, "source-span"), (APersistentMap)(object)RT.mapUniqueKeys(new object[8]{Keyword.intern((string)null, "start-line"), (object)283, Keyword.intern((string)null, "start-column"), (object)2, Keyword.intern((string)null, "end-line"), (object)287, Keyword.intern((string)null, "end-column"), (object)68}), Keyword.intern((string)null, "column"), (object)2, Keyword.intern((string)null, "line"), (object)283, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"}));
        }
    }

    public static class layout_expr_25
    {
        /// <summary>
        /// Binds area-with-default-rotation to a DefaultRotationLayoutFn. Its arglist ignores the
        /// first two arguments and destructures :area-id from the card area.
        /// </summary>
        public static void eval()
        {
            var p0 = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-with-default-rotation");
            p0.bindRoot((object)new DefaultRotationLayoutFn());
            p0.setMeta((IPersistentMap)(object)(APersistentMap)(object)RT.mapUniqueKeys(new object[10]{Keyword.intern((string)null, "arglists"), PersistentList.create((System.Collections.IList)(object)new object[1]{(APersistentVector)(object)RT.vector(new object[3]{Symbol.intern((string)null, "_"), Symbol.intern((string)null, "_"), (APersistentMap)(object)RT.mapUniqueKeys(new object[4]{Keyword.intern((string)null, "keys"), (APersistentVector)(object)RT.vector(new object[1]{Symbol.intern((string)null, "area-id")}), Keyword.intern((string)null, "as"), Symbol.intern((string)null, "card-area")})})}), Keyword.intern((string)null, "source-span"), (APersistentMap)(object)RT.mapUniqueKeys(new object[8]{Keyword.intern((string)null, "start-line"), (object)289, Keyword.intern((string)null, "start-column"), (object)2, Keyword.intern((string)null, "end-line"), (object)292, Keyword.intern((string)null, "end-column"), (object)63}), Keyword.intern((string)null, "column"), (object)2, Keyword.intern((string)null, "line"), (object)289, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"}));
        }
    }
}
