/*
 * Builds the seat-aware effect table that positional-effect hyperlinks use. get-by-seat wraps a
 * config value in a SeatPositionLookup that carries source-position metadata. fx-with-pos maps
 * each effect-type keyword to its handler, built by bomb-with-cards-count or get-by-seat, or for
 * look-partner-cards taken straight from its var. The two eval steps must run in order, because
 * the table calls get-by-seat and reads the other vars' roots while it is built.
 */
using System;
using System.Collections;
using clojure.lang;

[Serializable]
public class GetBySeatFunction : AFunction, Magic.Function<IObj, object>
{
    internal static Keyword StartLineKey;

    internal static Keyword SourceSpanKey;

    internal static Keyword EndColumnKey;

    internal static Keyword PosKey;

    internal static Keyword ColumnKey;

    internal static Keyword LineKey;

    internal static Keyword EndLineKey;

    internal static Keyword StartColumnKey;

    internal static Keyword ShowingGameUserPosKey;

    internal static Keyword SeatKey;

    internal static Var SeqVar;

    internal static Var SeqPredVar;

    static GetBySeatFunction()
    {
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        EndColumnKey = Keyword.intern(null, "end-column");
        PosKey = Keyword.intern(null, "pos");
        ColumnKey = Keyword.intern(null, "column");
        LineKey = Keyword.intern(null, "line");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        ShowingGameUserPosKey = Keyword.intern("design", "showing-game-user-pos");
        SeatKey = Keyword.intern(null, "seat");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredVar = RT.var("clojure.core", "seq?");
    }

    public GetBySeatFunction()
    {
    }

    public IObj invokeTyped(object cfg)
    {
        SeatPositionLookup lookup = new SeatPositionLookup();
        lookup.cfg = cfg;
        return ((IObj)lookup).withMeta((IPersistentMap)RT.mapUniqueKeys(new object[] { LineKey, 88, ColumnKey, 4, SourceSpanKey, RT.mapUniqueKeys(new object[] { StartLineKey, 88, StartColumnKey, 4, EndLineKey, 89, EndColumnKey, 54 }) }));
    }

    /// <summary>
    /// Clojure callers use this untyped entry point; it forwards to invokeTyped, so both paths
    /// return the same kind of object.
    /// </summary>
    public override object invoke(object cfg)
    {
        return invokeTyped(cfg);
    }

    /// <summary>
    /// Only calls with one argument are accepted, matching the [cfg] arglist recorded on the var.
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

namespace nornerio.integrated_client.design.game.game_perform
{
    [Serializable]
    public static class pos_fx_expr_12
    {
        /// <summary>
        /// Binds the get-by-seat root along with its arglists and source-span metadata; this must
        /// happen before pos_fx_expr_13, which invokes this root while it builds its map.
        /// </summary>
        public static void eval()
        {
            Var var = RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "get-by-seat");
            var.bindRoot(new GetBySeatFunction());
            var.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern(null, "arglists"), PersistentList.create((IList)new object[] { RT.vector(new object[] { Symbol.intern(null, "cfg") }) }), Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new object[] { Keyword.intern(null, "start-line"), 86, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 89, Keyword.intern(null, "end-column"), 55 }), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 86, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform/pos_fx.clj" }));
        }
    }

    [Serializable]
    public static class pos_fx_expr_13
    {
        /// <summary>
        /// The table is built once, from the current roots of its source vars. Rebinding lightning
        /// or tractor later leaves the stored entries unchanged, but the hyperlink handler sees a
        /// rebinding of fx-with-pos itself on its next call.
        /// </summary>
        public static void eval()
        {
            Var var = RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "fx-with-pos");
            // For example, :lightning maps to (get-by-seat lightning-root), a lookup whose cfg is
            // the lightning value. :bomb and :bomb-hetun pass an entity-type keyword with 1800 or
            // 3000 to bomb-with-cards-count.
            var.bindRoot(RT.mapUniqueKeys(new object[] { Keyword.intern(null, "bomb"), ((IFn)RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "bomb-with-cards-count").getRawRoot()).invoke(Keyword.intern("entity-type", "effect-bomb"), 1800L), Keyword.intern(null, "bomb-hetun"), ((IFn)RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "bomb-with-cards-count").getRawRoot()).invoke(Keyword.intern("entity-type", "effect-bomb-hetun"), 3000L), Keyword.intern(null, "bomb-rocket"), ((IFn)RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "get-by-seat").getRawRoot()).invoke(RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "bomb-rocket").getRawRoot()), Keyword.intern(null, "bomb-straight-flush"), ((IFn)RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "get-by-seat").getRawRoot()).invoke(RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "bomb-straight-flush").getRawRoot()), Keyword.intern(null, "throw-card-track"), ((IFn)RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "get-by-seat").getRawRoot()).invoke(RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "throw-card-track").getRawRoot()), Keyword.intern(null, "lightning"), ((IFn)RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "get-by-seat").getRawRoot()).invoke(RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "lightning").getRawRoot()), Keyword.intern(null, "tractor"), ((IFn)RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "get-by-seat").getRawRoot()).invoke(RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "tractor").getRawRoot()), Keyword.intern(null, "look-partner-cards"), RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "look-partner-cards").getRawRoot() }));
            var.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new object[] { Keyword.intern(null, "start-line"), 91, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 99, Keyword.intern(null, "end-column"), 45 }), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 91, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform/pos_fx.clj" }));
        }
    }
}
