/// <summary>
/// Sets up a Clojure namespace on the ClojureCLR runtime and adds three methods to the
/// move-timeline multimethod, for the dispatch values :bid, :raise and :declare-dealer.
/// GameBootstrap.Initialize runs the steps in a fixed order. game_perform_expr_0 switches into the
/// namespace, sets its doc metadata, requires the game-audio and move-timeline namespaces through
/// NamespaceRequirer, and adds the namespace to *loaded-libs* through RegisterLoadedLibs inside an
/// STM transaction. The Register steps then look up move-timeline and add the handlers. Each
/// handler takes a context, a move-info value and a next hyperlink, and returns a map of a
/// :duration in milliseconds and a :triggers vector whose hyperlinks write game-view state, open
/// views and end with the given next hyperlink.
/// </summary>
public static class GameBootstrap {
    /// <summary>
    /// Runs every step in source order, and that order matters: expr_0 must come first because it
    /// requires the move-timeline namespace, and each later Register call reads that namespace's
    /// move-timeline var and casts its root to MultiFn. If it runs earlier, the root is not a
    /// MultiFn and the cast fails. Calling Initialize twice repeats addMethod for the same
    /// keywords, which replaces the earlier handler for each dispatch value rather than adding a
    /// second one.
    /// </summary>
    public static void Initialize() {
        // Namespace setup has to happen before any handler is registered, because the handlers
        // resolve vars in the required game-audio and move-timeline namespaces.
        nornerio.integrated_client.design.game.game_perform_expr_0.Evaluate();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_1.Evaluate();
        // Adds BidMoveHandler as the move-timeline method for :bid; expr_5 and expr_8 do the same
        // for :raise and :declare-dealer.
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_2.Register();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_3.Evaluate();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_4.Evaluate();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_5.Register();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_6.Evaluate();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_7.Evaluate();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_8.Register();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_9.Evaluate();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_10.Evaluate();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_11.eval();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_12.eval();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_13.eval();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_14.eval();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_15.eval();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_16.eval();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_17.eval();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_18.eval();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_19.eval();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_20.eval();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_21.eval();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_22.eval();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_23.eval();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_24.eval();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_25.eval();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_26.eval();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_27.eval();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_28.eval();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_29.eval();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_30.eval();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_31.eval();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_32.eval();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_33.eval();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_34.eval();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_35.eval();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_36.eval();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_37.eval();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_38.eval();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_39.Evaluate();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_40.Evaluate();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_41.Register();
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_42.Evaluate();
    }
}
/// <summary>
/// Zero-argument function that expr_0 calls once the current namespace has been switched. It refers
/// clojure.core into that namespace, then requires game-audio under the alias audio and
/// move-timeline under the alias mt.
/// </summary>
public class NamespaceRequirer : clojure.lang.AFunction {
    /// <summary>
    /// Both vars are resolved once, in the static constructor, and their raw roots are read on each
    /// call, so a later redefinition of refer or require is picked up.
    /// </summary>
    internal static clojure.lang.Var ReferVar;
    internal static clojure.lang.Var RequireVar;

    static NamespaceRequirer() {
        ReferVar = clojure.lang.RT.var("clojure.core", "refer");
        RequireVar = clojure.lang.RT.var("clojure.core", "require");
    }

    public NamespaceRequirer() {
    }

    public override object invoke() {
        // Pushes an empty binding frame so that anything require binds for the current thread is
        // scoped to this call; the matching pop sits in the finally block, so the frame is removed
        // even when a required namespace fails to load.
        clojure.lang.Var.pushThreadBindings((clojure.lang.Associative)(object)clojure.lang.PersistentArrayMap.EMPTY);
        try {
            ((clojure.lang.IFn)ReferVar.getRawRoot()).invoke((object)clojure.lang.Symbol.intern((string)null, "clojure.core"));
            // Both libraries go to one require call, each as a [symbol :as alias] vector, and they
            // load in the order given. BidMoveHandler later resolves player-voice-from-ctx and
            // bid-description from game-audio, and the Register steps read move-timeline, so both
            // must load without error for the rest of setup to work.
            return ((clojure.lang.IFn)RequireVar.getRawRoot()).invoke((object)(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{
                clojure.lang.Symbol.intern((string)null, "nornerio.integrated-client.design.game.game-audio"),
                clojure.lang.Keyword.intern((string)null, "as"),
                clojure.lang.Symbol.intern((string)null, "audio")
            }), (object)(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{
                clojure.lang.Symbol.intern((string)null, "nornerio.integrated-client.design.game.game-perform.move-timeline"),
                clojure.lang.Keyword.intern((string)null, "as"),
                clojure.lang.Symbol.intern((string)null, "mt")
            }));
        } finally {
            // Pops only the frame pushed above, which leaves the caller's bindings as they were.
            clojure.lang.Var.popThreadBindings();
        }
    }

    /// <summary>
    /// Reports support for the zero-argument call only, which matches the single invoke override.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 0) {
            return false;
        }

        return true;
    }
}
public class RegisterLoadedLibs : clojure.lang.AFunction {
    /// <summary>
    /// Vars for deref, commute and conj, resolved once when the class is first used.
    /// </summary>
    internal static clojure.lang.Var DerefVar;
    internal static clojure.lang.Var CommuteVar;
    internal static clojure.lang.Var ConjVar;

    static RegisterLoadedLibs() {
        DerefVar = clojure.lang.RT.var("clojure.core", "deref");
        CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
    }

    public RegisterLoadedLibs() {
    }

    public override object invoke() {
        // Derefs the *loaded-libs* var to get the ref it holds, then commutes that ref with conj
        // and the namespace symbol. Because the set is a set, conj of a symbol that is already
        // present leaves it unchanged, so running setup again adds no duplicate.
        return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke((object)((clojure.lang.IFn)DerefVar.getRawRoot()).invoke((object)clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), (object)(clojure.lang.Symbol) (object)((clojure.lang.IObj)(object)clojure.lang.Symbol.intern((string)null, "nornerio.integrated-client.design.game.game-perform.eqw-moves")).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "doc"), "二七王类游戏特有的move扩展"})));
    }

    /// <summary>
    /// Zero arity only, as with NamespaceRequirer.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 0) {
            return false;
        }

        return true;
    }
}
namespace nornerio.integrated_client.design.game {
    /// <summary>
    /// First setup step, run by Initialize before any handler registration.
    /// </summary>
    public static class game_perform_expr_0 {
        /// <summary>
        /// Enters the namespace with in-ns, which creates it if absent. It then replaces the
        /// namespace's metadata with the same doc map carried on the symbol, refers clojure.core
        /// and requires the dependencies, and finally records the namespace as loaded.
        /// </summary>
        public static void Evaluate() {
            ((clojure.lang.IFn)(object)clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke((object)(clojure.lang.Symbol) (object)((clojure.lang.IObj)(object)clojure.lang.Symbol.intern((string)null, "nornerio.integrated-client.design.game.game-perform.eqw-moves")).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "doc"), "二七王类游戏特有的move扩展"})));
            ((clojure.lang.AReference)clojure.lang.Namespace.find((clojure.lang.Symbol) (object)((clojure.lang.IObj)(object)clojure.lang.Symbol.intern((string)null, "nornerio.integrated-client.design.game.game-perform.eqw-moves")).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "doc"), "二七王类游戏特有的move扩展"})))).resetMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "doc"), "二七王类游戏特有的move扩展"}));
            ((clojure.lang.IFn)(object)new NamespaceRequirer()).invoke();
            // Symbol equality compares namespace and name and ignores metadata, so this
            // namespace's symbol never equals clojure.core and the branch is always taken here.
            if (!((clojure.lang.Symbol)(object)((clojure.lang.IObj)(object)clojure.lang.Symbol.intern((string)null, "nornerio.integrated-client.design.game.game-perform.eqw-moves")).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "doc"), "二七王类游戏特有的move扩展"}))).Equals((object)clojure.lang.Symbol.intern((string)null, "clojure.core"))) {
                // The transaction is required because RegisterLoadedLibs uses commute; outside a
                // transaction, commute throws.
                clojure.lang.LockingTransaction.runInTransaction((clojure.lang.IFn)new RegisterLoadedLibs());
            }
        }
    }
}
namespace nornerio.integrated_client.design.game.game_perform {
    public static class eqw_moves_expr_1 {
        public static void Evaluate() {
        }
    }
}
/// <summary>
/// move-timeline method for :bid moves. It stores the bid in game-view state, shows the bids on the
/// asked-score bridge view and, outside history replay, appends a player voice line.
/// </summary>
public class BidMoveHandler : clojure.lang.AFunction {
    /// <summary>
    /// Keywords are interned once in the static constructor. Several are namespaced, for example
    /// :hyperlink/type, :hyperlink.type/db, :db/assoc-in and :bridge-view-id/asked-score-view, and
    /// they must match exactly what the hyperlink consumers look up.
    /// </summary>
    internal static clojure.lang.Keyword BridgeViewIdKey;
    internal static clojure.lang.Keyword BridgeViewTypeKey;
    internal static clojure.lang.Keyword HyperlinkTypeKey;
    internal static clojure.lang.Keyword InGameHistoryKey;
    internal static clojure.lang.Keyword BidsKey;
    internal static clojure.lang.Keyword BidMultipliersKey;
    internal static clojure.lang.Keyword SubGameSummaryKey;
    internal static clojure.lang.Keyword MoveKey;
    internal static clojure.lang.Keyword PosKey;
    internal static clojure.lang.Keyword DbTypeKey;
    internal static clojure.lang.Keyword DurationKey;
    internal static clojure.lang.Keyword StateKey;
    internal static clojure.lang.Keyword TriggersKey;
    internal static clojure.lang.Keyword AssocInKey;
    internal static clojure.lang.Keyword IsHistoryKey;
    internal static clojure.lang.Keyword PointKey;
    internal static clojure.lang.Keyword HyperlinksKey;
    internal static clojure.lang.Keyword DbTxKey;
    internal static clojure.lang.Keyword AskedScoreViewKey;
    internal static clojure.lang.Keyword GameViewKey;
    internal static clojure.lang.Keyword BidKey;
    /// <summary>
    /// These two vars live in game-audio, which NamespaceRequirer loads; their roots are read at
    /// call time, not when the class is initialised.
    /// </summary>
    internal static clojure.lang.Var PlayerVoiceFromCtxVar;
    internal static clojure.lang.Var BidDescriptionVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var IsSeqVar;
    internal static clojure.lang.Var ConjVar;

    static BidMoveHandler() {
        BridgeViewIdKey = clojure.lang.Keyword.intern((string)null, "bridge-view-id");
        BridgeViewTypeKey = clojure.lang.Keyword.intern("hyperlink.type", "bridge-view");
        HyperlinkTypeKey = clojure.lang.Keyword.intern("hyperlink", "type");
        InGameHistoryKey = clojure.lang.Keyword.intern((string)null, "in-game-history?");
        BidsKey = clojure.lang.Keyword.intern((string)null, "bids");
        BidMultipliersKey = clojure.lang.Keyword.intern((string)null, "bid-multipliers");
        SubGameSummaryKey = clojure.lang.Keyword.intern("design", "f-sub-game-summary");
        MoveKey = clojure.lang.Keyword.intern((string)null, "move");
        PosKey = clojure.lang.Keyword.intern((string)null, "pos");
        DbTypeKey = clojure.lang.Keyword.intern("hyperlink.type", "db");
        DurationKey = clojure.lang.Keyword.intern((string)null, "duration");
        StateKey = clojure.lang.Keyword.intern((string)null, "state");
        TriggersKey = clojure.lang.Keyword.intern((string)null, "triggers");
        AssocInKey = clojure.lang.Keyword.intern("db", "assoc-in");
        IsHistoryKey = clojure.lang.Keyword.intern((string)null, "is-history");
        PointKey = clojure.lang.Keyword.intern((string)null, "point");
        HyperlinksKey = clojure.lang.Keyword.intern((string)null, "hyperlinks");
        DbTxKey = clojure.lang.Keyword.intern((string)null, "db-tx");
        AskedScoreViewKey = clojure.lang.Keyword.intern("bridge-view-id", "asked-score-view");
        GameViewKey = clojure.lang.Keyword.intern((string)null, "game-view");
        BidKey = clojure.lang.Keyword.intern((string)null, "bid");
        PlayerVoiceFromCtxVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "player-voice-from-ctx");
        BidDescriptionVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "bid-description");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
    }

    public BidMoveHandler() {
    }

    /// <summary>
    /// Builds {:duration d :triggers [{:hyperlinks [...]}]} for one bid. The values are read from
    /// moveInfo (:move, :state, :in-game-history?), from ctx (:design/f-sub-game-summary) and from
    /// the move itself (:pos, :point). Any of the three maps may be nil, and RT.get on nil gives
    /// nil.
    /// </summary>
    public override clojure.lang.APersistentMap invokeTyped(object ctx, object moveInfo, object nextHyperlink) {
        object info = moveInfo;
        object infoIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(info);
        // Map destructuring: a seq of alternating keys and values, such as one from keyword
        // arguments, is turned into a hash map first; any other value, including a map or nil, is
        // used as it is.
        object infoMap = (infoIsSeq is bool ? (bool)infoIsSeq : infoIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)info)) : info;
        object move = clojure.lang.RT.get(infoMap, (object)MoveKey);
        object state = clojure.lang.RT.get(infoMap, (object)StateKey);
        object inHistory = clojure.lang.RT.get(infoMap, (object)InGameHistoryKey);
        object context = ctx;
        object contextIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(context);
        object contextMap = (contextIsSeq is bool ? (bool)contextIsSeq : contextIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)context)) : context;
        object subGameSummary = clojure.lang.RT.get(contextMap, (object)SubGameSummaryKey);
        // ctx must carry a function under :design/f-sub-game-summary, because it is cast to IFn
        // and called with the state; the :bid-multipliers of its result (nil if absent) is used
        // twice below.
        object bidMultipliers = ((clojure.lang.IFn)(object)BidMultipliersKey).invoke((object)((clojure.lang.IFn)subGameSummary).invoke(state));
        object moveValue = move;
        object moveIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(moveValue);
        // The move is destructured the same way, which gives the seat position and the point value
        // being bid.
        object moveMap = (moveIsSeq is bool ? (bool)moveIsSeq : moveIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)moveValue)) : moveValue;
        object pos = clojure.lang.RT.get(moveMap, (object)PosKey);
        object point = clojure.lang.RT.get(moveMap, (object)PointKey);
        // The bids map is keyed by the seat itself. For pos 2 and multipliers m, the result is {2
        // move, :bid-multipliers m}. mapUniqueKeys assumes the two keys differ.
        clojure.lang.APersistentMap bids = (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{pos, move, BidMultipliersKey, bidMultipliers});
        object inHistoryValue = inHistory;
        // A truthy in-game-history? suppresses the voice (nil). Otherwise player-voice-from-ctx
        // gets the context, state, seat and the bid-description of the point.
        object voice = (inHistory is bool ? (bool)inHistoryValue : inHistoryValue != null) ? null : (object)((clojure.lang.IFn)PlayerVoiceFromCtxVar.getRawRoot()).invoke(ctx, state, pos, (object)((clojure.lang.IFn)BidDescriptionVar.getRawRoot()).invoke(point));
        // The result is filled as a flat four-slot key/value array, [:duration d :triggers t], and
        // then turned into a map.
        object[] result = new object[4];
        result[0] = DurationKey;
        object[] resultSlots = result;
        int durationIndex = 1;
        object historyFlag = inHistory;
        // Duration is 0 when in-game-history? is truthy and 100 otherwise. For example, false or
        // nil gives 100 and true gives 0. A non-boolean flag counts as true when it is not null.
        resultSlots[durationIndex] = (object)((inHistory is bool ? (bool)historyFlag : historyFlag != null) ? 0L : 100L);
        result[2] = TriggersKey;
        object[] resultTarget = result;
        int triggersIndex = 3;
        object[] triggers = new object[1];
        object[] triggerSlots = triggers;
        int triggerIndex = 0;
        object[] trigger = new object[2];
        trigger[0] = HyperlinksKey;
        object[] triggerTarget = trigger;
        int hyperlinksIndex = 1;
        // The hyperlinks are built in order. First is a :hyperlink.type/db hyperlink whose :db-tx
        // assoc-ins the move at [:game-view :bid pos] and the multipliers at [:game-view :bid
        // :bid-multipliers]. Second is the asked-score-view bridge view with the bids map and
        // :is-history as a strict boolean from booleanCast. The caller's nextHyperlink comes last.
        clojure.lang.APersistentVector hyperlinks = (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{HyperlinkTypeKey, DbTypeKey, DbTxKey, (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{AssocInKey, (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{GameViewKey, BidKey, pos}), move}), (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{AssocInKey, (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{GameViewKey, BidKey, BidMultipliersKey}), bidMultipliers})})}), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{HyperlinkTypeKey, BridgeViewTypeKey, BridgeViewIdKey, AskedScoreViewKey, BidsKey, bids, IsHistoryKey, clojure.lang.RT.booleanCast(inHistory) ? (object)Magic.Constants.True : (object)Magic.Constants.False}), nextHyperlink});
        object voiceValue = voice;
        // conj on a vector appends, so when there is a voice it becomes the fourth element, after
        // nextHyperlink. With no voice, the three-element vector is kept.
        triggerTarget[hyperlinksIndex] = (voice is bool ? (bool)voiceValue : voiceValue != null) ? (object)((clojure.lang.IFn)ConjVar.getRawRoot()).invoke((object)hyperlinks, voice) : hyperlinks;
        triggerSlots[triggerIndex] = (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(trigger);
        resultTarget[triggersIndex] = (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(triggers);
        // The returned map has exactly two keys, :duration and :triggers, with one trigger map in
        // the vector.
        return (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(result);
    }

    /// <summary>
    /// Untyped entry point used by the multimethod; it forwards the three arguments unchanged.
    /// </summary>
    public override object invoke(object ctx, object moveInfo, object nextHyperlink) {
        return invokeTyped(ctx, moveInfo, nextHyperlink);
    }

    /// <summary>
    /// Only three-argument calls are accepted, matching (ctx move-info next-hyperlink).
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 3) {
            return false;
        }

        return true;
    }
}
namespace nornerio.integrated_client.design.game.game_perform {
    public static class eqw_moves_expr_2 {
        /// <summary>
        /// Adds the :bid method to the move-timeline multimethod held in the mt namespace; a later
        /// addMethod for the same keyword would replace it.
        /// </summary>
        public static void Register() {
            ((clojure.lang.MultiFn)(object)clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform.move-timeline", "move-timeline").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern((string)null, "bid"), (clojure.lang.IFn)new BidMoveHandler());
        }
    }
    public static class eqw_moves_expr_3 {
        public static void Evaluate() {
        }
    }
    public static class eqw_moves_expr_4 {
        public static void Evaluate() {
        }
    }
}
/// <summary>
/// move-timeline method for :raise moves. It reads the raise multipliers for the current state from
/// the sub-game summary, writes them to game-view state and opens the raise choice view with them.
/// </summary>
public class RaiseMoveHandler : clojure.lang.AFunction {
    internal static clojure.lang.Keyword HyperlinkTypeKey;
    internal static clojure.lang.Keyword SubGameSummaryKey;
    internal static clojure.lang.Keyword DbTypeKey;
    internal static clojure.lang.Keyword DurationKey;
    internal static clojure.lang.Keyword StateKey;
    internal static clojure.lang.Keyword TriggersKey;
    internal static clojure.lang.Keyword AssocInKey;
    internal static clojure.lang.Keyword ActiveKey;
    internal static clojure.lang.Keyword GameObjectViewTypeKey;
    internal static clojure.lang.Keyword HyperlinksKey;
    internal static clojure.lang.Keyword DbTxKey;
    internal static clojure.lang.Keyword RaiseMulsKey;
    internal static clojure.lang.Keyword RaiseChoiceViewKey;
    internal static clojure.lang.Keyword GameObjectIdKey;
    internal static clojure.lang.Keyword GameViewKey;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var IsSeqVar;

    static RaiseMoveHandler() {
        HyperlinkTypeKey = clojure.lang.Keyword.intern("hyperlink", "type");
        SubGameSummaryKey = clojure.lang.Keyword.intern("design", "f-sub-game-summary");
        DbTypeKey = clojure.lang.Keyword.intern("hyperlink.type", "db");
        DurationKey = clojure.lang.Keyword.intern((string)null, "duration");
        StateKey = clojure.lang.Keyword.intern((string)null, "state");
        TriggersKey = clojure.lang.Keyword.intern((string)null, "triggers");
        AssocInKey = clojure.lang.Keyword.intern("db", "assoc-in");
        ActiveKey = clojure.lang.Keyword.intern((string)null, "active");
        GameObjectViewTypeKey = clojure.lang.Keyword.intern("hyperlink.type", "game-object-view");
        HyperlinksKey = clojure.lang.Keyword.intern((string)null, "hyperlinks");
        DbTxKey = clojure.lang.Keyword.intern((string)null, "db-tx");
        RaiseMulsKey = clojure.lang.Keyword.intern((string)null, "raise-muls");
        RaiseChoiceViewKey = clojure.lang.Keyword.intern("game-object-view", "raise-choice-view");
        GameObjectIdKey = clojure.lang.Keyword.intern((string)null, "game-object-id");
        GameViewKey = clojure.lang.Keyword.intern((string)null, "game-view");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
    }

    public RaiseMoveHandler() {
    }

    /// <summary>
    /// Unlike the bid and dealer handlers, this one does not check in-game-history?, and it uses
    /// neither the move nor its position; only :state from moveInfo matters.
    /// </summary>
    public override clojure.lang.APersistentMap invokeTyped(object ctx, object moveInfo, object nextHyperlink) {
        object context = ctx;
        object contextIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(context);
        // Same seq-to-map destructuring as in BidMoveHandler; a map or nil passes through
        // unchanged.
        object contextMap = (contextIsSeq is bool ? (bool)contextIsSeq : contextIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)context)) : context;
        object subGameSummary = clojure.lang.RT.get(contextMap, (object)SubGameSummaryKey);
        object info = moveInfo;
        object infoIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(info);
        object infoMap = (infoIsSeq is bool ? (bool)infoIsSeq : infoIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)info)) : info;
        object state = clojure.lang.RT.get(infoMap, (object)StateKey);
        // ctx must hold a callable :design/f-sub-game-summary. Its result for this state supplies
        // :raise-muls, which is nil when the key is absent.
        object raiseMultipliers = ((clojure.lang.IFn)(object)RaiseMulsKey).invoke((object)((clojure.lang.IFn)subGameSummary).invoke(state));
        // Duration is always 0. The single trigger's hyperlinks, in order, are a db transaction
        // that assoc-ins the multipliers at [:game-view :raise-muls], then a game-object-view
        // hyperlink for :game-object-view/raise-choice-view with :active true and the same
        // multipliers, then nextHyperlink.
        return (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{DurationKey, (object)0L, TriggersKey, (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{HyperlinksKey, (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{HyperlinkTypeKey, DbTypeKey, DbTxKey, (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{AssocInKey, (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{GameViewKey, RaiseMulsKey}), raiseMultipliers})})}), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{HyperlinkTypeKey, GameObjectViewTypeKey, GameObjectIdKey, RaiseChoiceViewKey, ActiveKey, Magic.Constants.True, RaiseMulsKey, raiseMultipliers}), nextHyperlink})})})});
    }

    /// <summary>
    /// Forwards to invokeTyped without change.
    /// </summary>
    public override object invoke(object ctx, object moveInfo, object nextHyperlink) {
        return invokeTyped(ctx, moveInfo, nextHyperlink);
    }

    /// <summary>
    /// Three arguments only.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 3) {
            return false;
        }

        return true;
    }
}
namespace nornerio.integrated_client.design.game.game_perform {
    public static class eqw_moves_expr_5 {
        /// <summary>
        /// Adds the :raise method to the move-timeline multimethod.
        /// </summary>
        public static void Register() {
            ((clojure.lang.MultiFn)(object)clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform.move-timeline", "move-timeline").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern((string)null, "raise"), (clojure.lang.IFn)new RaiseMoveHandler());
        }
    }
    public static class eqw_moves_expr_6 {
        public static void Evaluate() {
        }
    }
    public static class eqw_moves_expr_7 {
        public static void Evaluate() {
        }
    }
}
/// <summary>
/// move-timeline method for :declare-dealer moves. It clears the bid state, records the dealer
/// seat, updates three bridge views in a fixed order and then continues with the caller's
/// hyperlink.
/// </summary>
public class DeclareDealerMoveHandler : clojure.lang.AFunction {
    internal static clojure.lang.Keyword BridgeViewIdKey;
    internal static clojure.lang.Keyword DealerPosKey;
    internal static clojure.lang.Keyword BridgeViewTypeKey;
    internal static clojure.lang.Keyword HyperlinkTypeKey;
    internal static clojure.lang.Keyword InGameHistoryKey;
    internal static clojure.lang.Keyword AskScoreViewKey;
    internal static clojure.lang.Keyword MoveKey;
    internal static clojure.lang.Keyword PosKey;
    internal static clojure.lang.Keyword DealerFlagKey;
    internal static clojure.lang.Keyword DbTypeKey;
    internal static clojure.lang.Keyword DurationKey;
    internal static clojure.lang.Keyword TriggersKey;
    internal static clojure.lang.Keyword AssocInKey;
    internal static clojure.lang.Keyword IsHistoryKey;
    internal static clojure.lang.Keyword HyperlinksKey;
    internal static clojure.lang.Keyword DbTxKey;
    internal static clojure.lang.Keyword AskedScoreViewKey;
    internal static clojure.lang.Keyword GameViewKey;
    internal static clojure.lang.Keyword ClearKey;
    internal static clojure.lang.Keyword BidKey;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var IsSeqVar;

    static DeclareDealerMoveHandler() {
        BridgeViewIdKey = clojure.lang.Keyword.intern((string)null, "bridge-view-id");
        DealerPosKey = clojure.lang.Keyword.intern((string)null, "dealer-pos");
        BridgeViewTypeKey = clojure.lang.Keyword.intern("hyperlink.type", "bridge-view");
        HyperlinkTypeKey = clojure.lang.Keyword.intern("hyperlink", "type");
        InGameHistoryKey = clojure.lang.Keyword.intern((string)null, "in-game-history?");
        AskScoreViewKey = clojure.lang.Keyword.intern("bridge-view-id", "ask-score-view");
        MoveKey = clojure.lang.Keyword.intern((string)null, "move");
        PosKey = clojure.lang.Keyword.intern((string)null, "pos");
        DealerFlagKey = clojure.lang.Keyword.intern("bridge-view-id", "dealer-flag");
        DbTypeKey = clojure.lang.Keyword.intern("hyperlink.type", "db");
        DurationKey = clojure.lang.Keyword.intern((string)null, "duration");
        TriggersKey = clojure.lang.Keyword.intern((string)null, "triggers");
        AssocInKey = clojure.lang.Keyword.intern("db", "assoc-in");
        IsHistoryKey = clojure.lang.Keyword.intern((string)null, "is-history");
        HyperlinksKey = clojure.lang.Keyword.intern((string)null, "hyperlinks");
        DbTxKey = clojure.lang.Keyword.intern((string)null, "db-tx");
        AskedScoreViewKey = clojure.lang.Keyword.intern("bridge-view-id", "asked-score-view");
        GameViewKey = clojure.lang.Keyword.intern((string)null, "game-view");
        ClearKey = clojure.lang.Keyword.intern((string)null, "clear");
        BidKey = clojure.lang.Keyword.intern((string)null, "bid");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
    }

    public DeclareDealerMoveHandler() {
    }

    /// <summary>
    /// Reads :move and :in-game-history? from moveInfo; ctx is accepted for the shared signature
    /// but is not read.
    /// </summary>
    public override clojure.lang.APersistentMap invokeTyped(object ctx, object moveInfo, object nextHyperlink) {
        object info = moveInfo;
        object infoIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(info);
        object infoMap = (infoIsSeq is bool ? (bool)infoIsSeq : infoIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)info)) : info;
        object move = clojure.lang.RT.get(infoMap, (object)MoveKey);
        object inHistory = clojure.lang.RT.get(infoMap, (object)InGameHistoryKey);
        object[] result = new object[4];
        result[0] = DurationKey;
        object[] resultSlots = result;
        int durationIndex = 1;
        object historyFlag = inHistory;
        // The history flag picks the delay: 0 when truthy, otherwise 2000. For example, nil gives
        // 2000.
        resultSlots[durationIndex] = (object)((inHistory is bool ? (bool)historyFlag : historyFlag != null) ? 0L : 2000L);
        result[2] = TriggersKey;
        // The hyperlinks go in this order. First, a db transaction sets [:game-view :bid] to nil
        // and [:game-view :dealer-pos] to the move's :dealer-pos. Next, the asked-score-view with
        // :clear true, then the ask-score-view with the move and a strict boolean :is-history,
        // then the dealer-flag view with :pos set to the dealer seat. nextHyperlink comes last.
        // Keyword lookup on a nil move yields nil rather than throwing.
        result[3] = (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{HyperlinksKey, (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{HyperlinkTypeKey, DbTypeKey, DbTxKey, (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{AssocInKey, (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{GameViewKey, BidKey}), null}), (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{AssocInKey, (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{GameViewKey, DealerPosKey}), ((clojure.lang.IFn)(object)DealerPosKey).invoke(move)})})}), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{HyperlinkTypeKey, BridgeViewTypeKey, BridgeViewIdKey, AskedScoreViewKey, ClearKey, Magic.Constants.True}), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{HyperlinkTypeKey, BridgeViewTypeKey, BridgeViewIdKey, AskScoreViewKey, MoveKey, move, IsHistoryKey, clojure.lang.RT.booleanCast(inHistory) ? (object)Magic.Constants.True : (object)Magic.Constants.False}), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{HyperlinkTypeKey, BridgeViewTypeKey, BridgeViewIdKey, DealerFlagKey, PosKey, ((clojure.lang.IFn)(object)DealerPosKey).invoke(move)}), nextHyperlink})})});
        // Turns the four-slot array into the {:duration :triggers} map, the same shape the other
        // two handlers return.
        return (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(result);
    }

    /// <summary>
    /// Forwards to invokeTyped without change.
    /// </summary>
    public override object invoke(object ctx, object moveInfo, object nextHyperlink) {
        return invokeTyped(ctx, moveInfo, nextHyperlink);
    }

    /// <summary>
    /// Three arguments only.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 3) {
            return false;
        }

        return true;
    }
}
namespace nornerio.integrated_client.design.game.game_perform {
    public static class eqw_moves_expr_8 {
        /// <summary>
        /// Adds the :declare-dealer method to the move-timeline multimethod; like the other
        /// registrations, this needs move-timeline to be loaded first.
        /// </summary>
        public static void Register() {
            ((clojure.lang.MultiFn)(object)clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform.move-timeline", "move-timeline").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern((string)null, "declare-dealer"), (clojure.lang.IFn)new DeclareDealerMoveHandler());
        }
    }
    public static class eqw_moves_expr_9 {
        public static void Evaluate() {
        }
    }
    public static class eqw_moves_expr_10 {
        public static void Evaluate() {
        }
    }
}
