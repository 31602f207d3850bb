/*
 * Hooks card behaviour into a Clojure runtime from C#. Each AFunction subclass interns its
 * keywords and vars once in a static constructor, then reads the var roots through getRawRoot on
 * every call, so any rebinding made later is picked up. card_expr_5.Register adds a handler to the
 * open-hyperlink multimethod that passes a map's :hyperlink value to game->render.
 * card_expr_6.Apply binds the system-map root to event handlers for two card events and two design
 * entries, each a wrapped lookup paired with a selector that reduces its argument to a one-element
 * vector of :db-kv. Both methods read var roots straight away, so those vars must already be
 * bound.
 */
using System;
using clojure.lang;

/// <summary>
/// Multimethod handler for card-state hyperlinks, taking a context and a hyperlink description that
/// is either a map or a seq of alternating keys and values.
/// </summary>
public class CardStateHyperlinkHandler : AFunction {
    internal static Keyword HyperlinkKeyword;
    internal static Var SeqVar;
    internal static Var SeqPredicateVar;
    internal static Var GameRenderVar;
    /// <summary>
    /// Interns the keyword and vars once per type so that invoke only has to read their current
    /// roots.
    /// </summary>
    static CardStateHyperlinkHandler() {
        HyperlinkKeyword = Keyword.intern((String)null, "hyperlink");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        GameRenderVar = RT.var("nornerio.integrated-client.design.game.card", "game->render");
    }
    public CardStateHyperlinkHandler() {
    }
    /// <summary>
    /// Normalises the second argument into a map, reads :hyperlink and forwards it with ctx to
    /// game-&gt;render, returning whatever that call returns.
    /// </summary>
    public override Object invoke(Object ctx,Object p__14836) {
        Object G__14835 = p__14836;
        // Calls clojure.core/seq?, which accepts any value, including nil.
        Object fun__4097__auto__14837 = ((IFn)(SeqPredicateVar.getRawRoot())).invoke(G__14835);
        // The result counts as true when it is the bool true or any non-null, non-bool value. A
        // seq such as (:hyperlink h :x 1) becomes {:hyperlink h, :x 1}. A map or nil is used
        // unchanged.
        Object map__14833 = ((fun__4097__auto__14837 is bool)?(bool)fun__4097__auto__14837:(fun__4097__auto__14837 != null))?PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke((ISeq)G__14835)):G__14835;
        // If the map has no :hyperlink, or the argument was nil, this is nil and game->render
        // receives nil.
        Object hyperlink = RT.get(map__14833,HyperlinkKeyword);
        return ((IFn)(GameRenderVar.getRawRoot())).invoke(ctx,hyperlink);
    }
    /// <summary>
    /// Reports that only the two-argument form of invoke is supported.
    /// </summary>
    public override bool HasArity(int __arityPlus1) {
        if(__arityPlus1 != 2)
            return false;
        return true;
    }
}

namespace nornerio.integrated_client.design.game {
    public static class card_expr_5 {
        /// <summary>
        /// Registers the handler under dispatch value :hyperlink.type/card-state. The
        /// open-hyperlink var must already hold a MultiFn, or the cast fails.
        /// </summary>
        public static void Register() {
            ((MultiFn)RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot()).addMethod(Keyword.intern("hyperlink.type", "card-state"),new CardStateHyperlinkHandler());
        }
    }
}

/// <summary>
/// Lookup behind the :design/card-entity entry. It ignores its second argument and asks the :db-kv
/// function for the namespaced ::card-entity key.
/// </summary>
public class CardEntityLookup : AFunction {
    internal static Keyword DbKvKeyword;
    internal static Keyword CardEntityKeyword;
    static CardEntityLookup() {
        DbKvKeyword = Keyword.intern((String)null, "db-kv");
        CardEntityKeyword = Keyword.intern("nornerio.integrated-client.design.game.card", "card-entity");
    }
    public CardEntityLookup() {
    }
    public override Object invoke(Object fmk14851,Object __14852) {
        // The first argument must hold a callable under :db-kv, because the value is cast to IFn
        // and invoked directly.
        Object system__3__auto__14853 = RT.get(fmk14851,DbKvKeyword);
        return ((IFn)(system__3__auto__14853)).invoke(CardEntityKeyword);
    }
    public override bool HasArity(int __arityPlus1) {
        if(__arityPlus1 != 2)
            return false;
        return true;
    }
}

/// <summary>
/// Paired with CardEntityLookup when cache-wrapper is called. It reduces a map, or a key/value seq,
/// to [db-kv], so nothing else in the argument reaches that result.
/// </summary>
public class DbKvSelector : AFunction {
    internal static Keyword DbKvKeyword;
    internal static Var SeqVar;
    internal static Var SeqPredicateVar;
    static DbKvSelector() {
        DbKvKeyword = Keyword.intern((String)null, "db-kv");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }
    public DbKvSelector() {
    }
    public override APersistentVector invokeTyped(Object p__14855) {
        Object G__14854 = p__14855;
        Object fun__4097__auto__14857 = ((IFn)(SeqPredicateVar.getRawRoot())).invoke(G__14854);
        // Applies the same seq-to-map normalisation as CardStateHyperlinkHandler. For example,
        // (:db-kv f :other 2) yields [f], and a map without :db-kv yields [nil].
        Object map__14852 = ((fun__4097__auto__14857 is bool)?(bool)fun__4097__auto__14857:(fun__4097__auto__14857 != null))?PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke((ISeq)G__14854)):G__14854;
        Object system__3__auto__14856 = RT.get(map__14852,DbKvKeyword);
        return (APersistentVector)(RT.vector(new Object[]{system__3__auto__14856}));
    }
    /// <summary>
    /// The untyped one-argument entry point delegates to invokeTyped, so both calls give the same
    /// vector.
    /// </summary>
    public override Object invoke(Object var0__14854) {
        return this.invokeTyped(var0__14854);
    }
    public override bool HasArity(int __arityPlus1) {
        if(__arityPlus1 != 1)
            return false;
        return true;
    }
}

/// <summary>
/// Same shape as CardEntityLookup, but it asks :db-kv for the ::card-render key.
/// </summary>
public class CardRenderLookup : AFunction {
    internal static Keyword CardRenderKeyword;
    internal static Keyword DbKvKeyword;
    static CardRenderLookup() {
        CardRenderKeyword = Keyword.intern("nornerio.integrated-client.design.game.card", "card-render");
        DbKvKeyword = Keyword.intern((String)null, "db-kv");
    }
    public CardRenderLookup() {
    }
    public override Object invoke(Object fmk14859,Object __14860) {
        Object system__3__auto__14861 = RT.get(fmk14859,DbKvKeyword);
        return ((IFn)(system__3__auto__14861)).invoke(CardRenderKeyword);
    }
    public override bool HasArity(int __arityPlus1) {
        if(__arityPlus1 != 2)
            return false;
        return true;
    }
}

/// <summary>
/// Copy of DbKvSelector, handed to cache-wrapper together with CardRenderLookup. Keeping it as a
/// separate instance leaves each design entry with its own selector object.
/// </summary>
public class CardRenderSelector : AFunction {
    internal static Keyword DbKvKeyword;
    internal static Var SeqVar;
    internal static Var SeqPredicateVar;
    static CardRenderSelector() {
        DbKvKeyword = Keyword.intern((String)null, "db-kv");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }
    public CardRenderSelector() {
    }
    public override APersistentVector invokeTyped(Object p__14863) {
        Object G__14862 = p__14863;
        Object fun__4097__auto__14864 = ((IFn)(SeqPredicateVar.getRawRoot())).invoke(G__14862);
        Object map__14858 = ((fun__4097__auto__14864 is bool)?(bool)fun__4097__auto__14864:(fun__4097__auto__14864 != null))?PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke((ISeq)G__14862)):G__14862;
        Object system__3__auto__14865 = RT.get(map__14858,DbKvKeyword);
        return (APersistentVector)(RT.vector(new Object[]{system__3__auto__14865}));
    }
    public override Object invoke(Object var0__14863) {
        return this.invokeTyped(var0__14863);
    }
    public override bool HasArity(int __arityPlus1) {
        if(__arityPlus1 != 1)
            return false;
        return true;
    }
}

namespace nornerio.integrated_client.design.game {
    public static class card_expr_6 {
        /// <summary>
        /// Replaces the root of system-map with a new map on every call, so entries bound there
        /// before are dropped, not merged.
        /// </summary>
        public static void Apply() {
            Var cur__2__12269__auto__14867 = RT.var("nornerio.integrated-client.design.game.card", "system-map");
            // Both event ids get their own wrap-game-state result built from the current
            // game->render root, so later rebinding of game->render does not reach these two
            // entries. Each design entry is layered from the inside out: fun-wrapper around the
            // lookup, trace-wrapper with nil as its second argument, then cache-wrapper with the
            // matching selector.
            cur__2__12269__auto__14867.bindRoot(
                (APersistentMap)(RT.mapUniqueKeys(Keyword.intern((String)null, "event-fns"),
                                          (APersistentMap)(RT.mapUniqueKeys(Keyword.intern("event-id", "new-card-interact"),
                                                                            ((IFn)(RT.var("nornerio.integrated-client.design.game.card", "wrap-game-state").getRawRoot())).invoke(RT.var("nornerio.integrated-client.design.game.card", "game->render").getRawRoot()),
                                                                            Keyword.intern("event-id", "refresh-card"),
                                                                            ((IFn)(RT.var("nornerio.integrated-client.design.game.card", "wrap-game-state").getRawRoot())).invoke(RT.var("nornerio.integrated-client.design.game.card", "game->render").getRawRoot()))),
                                          Keyword.intern("design", "card-entity"),
                                          ((IFn)(RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot())).invoke((((IFn)(RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()))).invoke(((IFn)(RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot())).invoke(new CardEntityLookup()),
                                          (object)(null)),
                                          new DbKvSelector()),
                                          Keyword.intern("design", "card-render"),
                                          ((IFn)(RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot())).invoke((((IFn)(RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()))).invoke(((IFn)(RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot())).invoke(new CardRenderLookup()),
                                                              (object)(null)),
                                                              new CardRenderSelector()))));
            // Attaches metadata to the var itself, not to the map. It records a source span, line,
            // column and file for the system-map definition.
            cur__2__12269__auto__14867.setMeta((IPersistentMap)(APersistentMap)(RT.mapUniqueKeys(Keyword.intern((String)null, "source-span"),
                                                                                               (APersistentMap)(RT.mapUniqueKeys(Keyword.intern((String)null, "start-line"),
                                                                                                                                 /* start-line */ 122,
                                                                                                                                 Keyword.intern((String)null, "start-column"),
                                                                                                                                 /* start-column */ 2,
                                                                                                                                 Keyword.intern((String)null, "end-line"),
                                                                                                                                 /* end-line */ 128,
                                                                                                                                 Keyword.intern((String)null, "end-column"),
                                                                                                                                 /* end-column */ 61)),
                                                                                               Keyword.intern((String)null, "column"),
                                                                                               2,
                                                                                               Keyword.intern((String)null, "line"),
                                                                                               122,
                                                                                               Keyword.intern((String)null, "file"),
                                                                                               (String)("/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card.clj"))));
        }
    }
}
