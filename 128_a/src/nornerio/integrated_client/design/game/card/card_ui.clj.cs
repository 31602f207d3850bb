/*
 * Builds the card table's response to a card interaction and registers the vars it needs. The eval
 * methods give three card-ui vars their root values: a raise-choice view link map, the set of acts
 * that put cards out, and a CardInteractResponse instance. CardInteractResponse.invoke reads the
 * context and event maps and finds this seat's next acts and hand cards. It picks the move that
 * matches the selected cards and returns a map of hyperlinks (stage tip, play and pass buttons,
 * bid, trump, give-up and raise views, advice) plus a db transaction. The small predicate and
 * closure classes are the functions it passes to filter, some and comp. Vars are read through
 * getRawRoot on every call, so out-act and the card-ui view vars must have roots before the
 * response function runs.
 */
#pragma warning disable 109

namespace nornerio.integrated_client.design.game.card
{
    /// <summary>
    /// Holds one top-level evaluation step, which sets the root value of final-raise-choice-view.
    /// </summary>
    public static class card_ui_expr_11
    {
        public static void eval()
        {
            global::clojure.lang.Var v1003;
            // RT.var finds the var in the card-ui namespace or creates it, so this binding needs
            // no earlier declaration.
            v1003 = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-ui", "final-raise-choice-view");
            // The root is a plain link map, not a function: a game-object-view hyperlink that
            // names :game-object-view/raise-choice-view and carries :clear true.
            v1003.bindRoot((object)(global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern("hyperlink", "type"), (object)clojure.lang.Keyword.intern("hyperlink.type", "game-object-view"), (object)clojure.lang.Keyword.intern((string) null, "game-object-id"), (object)clojure.lang.Keyword.intern("game-object-view", "raise-choice-view"), (object)clojure.lang.Keyword.intern((string) null, "clear"), (object)Magic.Constants.True));
            // The metadata holds only source-location keys, and none of the functions here read
            // it.
            v1003.setMeta((clojure.lang.IPersistentMap)(object)(global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string) null, "source-span"), (object)(global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string) null, "start-line"), (object)(object)164, (object)clojure.lang.Keyword.intern((string) null, "start-column"), (object)(object)2, (object)clojure.lang.Keyword.intern((string) null, "end-line"), (object)(object)167, (object)clojure.lang.Keyword.intern((string) null, "end-column"), (object)(object)26), (object)clojure.lang.Keyword.intern((string) null, "column"), (object)(object)2, (object)clojure.lang.Keyword.intern((string) null, "line"), (object)(object)164, (object)clojure.lang.Keyword.intern((string) null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_ui.clj"));
        }
    }
}

/// <summary>
/// A one-argument closure that asks card-logic's move-content-match? whether a candidate move fits
/// Content. CardInteractResponse sets Content to the selected cards and hands the closure to filter
/// over the seat's out-act moves.
/// </summary>
public class MoveContentMatchFn : global::clojure.lang.AFunction
{
    static MoveContentMatchFn()
    {
        // The var is resolved once per type, but getRawRoot is called on each invoke, so a later
        // rebinding of move-content-match? takes effect without building a new object.
        MoveContentMatchVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-logic", "move-content-match?");
    }
    internal static global::clojure.lang.Var MoveContentMatchVar;

    public MoveContentMatchFn()
    {
    }
    /// <summary>
    /// Captured second argument. It stays null unless the creator sets it, and then
    /// move-content-match? receives nil.
    /// </summary>
    internal object Content;

    public override object invoke(object item)
    {
        object result;
        // The argument order is (candidate, Content). For a move m and selected cards [c1 c2] this
        // calls (move-content-match? m [c1 c2]), and filter then uses the truthiness of the
        // result.
        result = ((global::clojure.lang.IFn)MoveContentMatchFn.MoveContentMatchVar.getRawRoot()).invoke(item, this.Content);
        return result;
    }

    public override bool HasArity(int arity)
    {
        // Only one-argument calls are declared, which is how filter calls it.
        if (arity != 1)
        {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Turns a list of candidate moves into one concrete move. When the list is non-empty, it has
/// MatchFn instantiate the moves against the captured state and the cards, and returns the first
/// result.
/// </summary>
public class FirstMoveFn : global::clojure.lang.AFunction
{
    static FirstMoveFn()
    {
        FirstVar = clojure.lang.RT.var("clojure.core", "first");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
    }
    internal static global::clojure.lang.Var FirstVar;

    static global::clojure.lang.Var SeqVar;

    public FirstMoveFn()
    {
    }
    /// <summary>
    /// Must be set to an IFn taking (state, moves, cards) before invoke is called with a non-empty
    /// moves. CardInteractResponse sets it to the context's f-instantiate-moves.
    /// </summary>
    internal object MatchFn;

    /// <summary>
    /// Game state passed as MatchFn's first argument. The caller sets it together with MatchFn.
    /// </summary>
    internal object state;

    public override object invoke(object moves, object cards)
    {
        var ahmoves = moves;
        var ahcards = cards;
        object result;
        // seq returns null for nil and for an empty collection, so MatchFn is called only when at
        // least one candidate exists. An empty filter result gives null without touching MatchFn.
        if ((global::clojure.lang.ISeq)((global::clojure.lang.IFn)FirstMoveFn.SeqVar.getRawRoot()).invoke(ahmoves) != null)
        {
            // first takes one instantiated move. If MatchFn returns nil or an empty seq, the
            // result is nil as well.
            result = ((global::clojure.lang.IFn)FirstMoveFn.FirstVar.getRawRoot()).invoke(((global::clojure.lang.IFn)this.MatchFn).invoke(this.state, ahmoves, ahcards));
        }
        else
        {
            result = null;
        }

        return result;
    }

    public override bool HasArity(int arity)
    {
        // Two arguments, which matches the direct call in CardInteractResponse.
        if (arity != 2)
        {
            return false;
        }

        return true;
    }
}

/// <summary>
/// A negated membership test over AllowedKeys. It works both as a typed bool function and as a
/// Clojure IFn.
/// </summary>
public class NotInSetPredicate : global::clojure.lang.AFunction, global::Magic.Function<bool, object>
{
    static NotInSetPredicate()
    {
        ContainsVar = clojure.lang.RT.var("clojure.core", "contains?");
        NotVar = clojure.lang.RT.var("clojure.core", "not");
    }
    internal static global::clojure.lang.Var ContainsVar;

    public NotInSetPredicate()
    {
    }
    internal static global::clojure.lang.Var NotVar;

    /// <summary>
    /// The collection tested with contains?: membership for a set, key presence for a map.
    /// </summary>
    internal object AllowedKeys;

    public virtual bool invokeTyped(object cards)
    {
        var ahcards = cards;
        // Clojure truthiness applies, so the negation is true exactly when contains? returns false
        // or nil. With AllowedKeys #{:a}, passing :b makes contains? return false, and the
        // predicate returns true.
        object found = ((global::clojure.lang.IFn)NotInSetPredicate.ContainsVar.getRawRoot()).invoke(this.AllowedKeys, ahcards);
        return !((found is bool ? (bool)found : found != null));
    }

    public override object invoke(object cards)
    {
        // Boxes the typed result into Magic's shared True and False constants, so Clojure callers
        // receive an object.
        return this.invokeTyped(cards) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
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
/// Predicate on a move map that is true when its :act is :bid. CardInteractResponse uses it to keep
/// only the bid moves among the seat's possible moves.
/// </summary>
public class IsBidActPredicate : global::clojure.lang.AFunction
{
    static IsBidActPredicate()
    {
        ActKey = clojure.lang.Keyword.intern((string) null, "act");
        BidKey = clojure.lang.Keyword.intern((string) null, "bid");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
    }
    internal static global::clojure.lang.Keyword ActKey;

    static global::clojure.lang.Keyword BidKey;

    static global::clojure.lang.Var EqualsVar;

    public IsBidActPredicate()
    {
    }
    public override object invoke(object item)
    {
        object result;
        // Calling the keyword looks up :act and gives nil when the key is absent or the item is
        // nil, so such items compare unequal to :bid instead of failing.
        result = ((global::clojure.lang.IFn)IsBidActPredicate.EqualsVar.getRawRoot()).invoke((object)IsBidActPredicate.BidKey, ((global::clojure.lang.IFn)IsBidActPredicate.ActKey).invoke(item));
        return result;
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
/// Predicate on a move map that is true when its :act is :give-up. It fills the give-up view's
/// :moves.
/// </summary>
public class IsGiveUpActPredicate : global::clojure.lang.AFunction
{
    static IsGiveUpActPredicate()
    {
        GiveUpKey = clojure.lang.Keyword.intern((string) null, "give-up");
        ActKey = clojure.lang.Keyword.intern((string) null, "act");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
    }
    internal static global::clojure.lang.Keyword GiveUpKey;

    static global::clojure.lang.Keyword ActKey;

    static global::clojure.lang.Var EqualsVar;

    public IsGiveUpActPredicate()
    {
    }
    public override object invoke(object item)
    {
        object result;
        // Works like the bid test: a move without :act yields nil, and nil is not equal to
        // :give-up.
        result = ((global::clojure.lang.IFn)IsGiveUpActPredicate.EqualsVar.getRawRoot()).invoke((object)IsGiveUpActPredicate.GiveUpKey, ((global::clojure.lang.IFn)IsGiveUpActPredicate.ActKey).invoke(item));
        return result;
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
/// Predicate on a move map that is true when its :act is :trump. It fills the trump view's :moves.
/// </summary>
public class IsTrumpActPredicate : global::clojure.lang.AFunction
{
    static IsTrumpActPredicate()
    {
        TrumpKey = clojure.lang.Keyword.intern((string) null, "trump");
        ActKey = clojure.lang.Keyword.intern((string) null, "act");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
    }
    internal static global::clojure.lang.Keyword TrumpKey;

    static global::clojure.lang.Keyword ActKey;

    static global::clojure.lang.Var EqualsVar;

    public IsTrumpActPredicate()
    {
    }
    public override object invoke(object item)
    {
        object result;
        // (= :trump (:act item)). A move such as {:act :trump} passes, and {:act :bid} does not.
        result = ((global::clojure.lang.IFn)IsTrumpActPredicate.EqualsVar.getRawRoot()).invoke((object)IsTrumpActPredicate.TrumpKey, ((global::clojure.lang.IFn)IsTrumpActPredicate.ActKey).invoke(item));
        return result;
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
/// Predicate on a move map that is true when its :act is :raise. It has the same shape as the bid,
/// trump and give-up tests.
/// </summary>
public class IsRaiseActPredicate : global::clojure.lang.AFunction
{
    static IsRaiseActPredicate()
    {
        RaiseKey = clojure.lang.Keyword.intern((string) null, "raise");
        ActKey = clojure.lang.Keyword.intern((string) null, "act");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
    }
    internal static global::clojure.lang.Keyword RaiseKey;

    static global::clojure.lang.Keyword ActKey;

    static global::clojure.lang.Var EqualsVar;

    public IsRaiseActPredicate()
    {
    }
    public override object invoke(object item)
    {
        object result;
        // (= :raise (:act item)). The result is a boxed boolean from clojure.core's =.
        result = ((global::clojure.lang.IFn)IsRaiseActPredicate.EqualsVar.getRawRoot()).invoke((object)IsRaiseActPredicate.RaiseKey, ((global::clojure.lang.IFn)IsRaiseActPredicate.ActKey).invoke(item));
        return result;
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
/// Used with some over the whole next-acts map: some walks the map's [pos acts] entries and stops
/// at the first seat that has a raise act.
/// </summary>
public class RaiseActLookup : global::clojure.lang.AFunction
{
    static RaiseActLookup()
    {
        RaiseKey = clojure.lang.Keyword.intern((string) null, "raise");
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        SomeVar = clojure.lang.RT.var("clojure.core", "some");
    }
    internal static global::clojure.lang.Keyword RaiseKey;

    static global::clojure.lang.Var NthVar;

    static global::clojure.lang.Var SomeVar;

    public RaiseActLookup()
    {
    }
    /// <summary>
    /// For a [pos acts] entry of the next acts: :raise when the seat may raise, else nil.
    /// </summary>
    public override object invoke(object entry)
    {
        // nth with a nil default tolerates entries shorter than two elements. A one-element entry
        // gives nil acts, and some over nil returns nil.
        object acts = ((global::clojure.lang.IFn)RaiseActLookup.NthVar.getRawRoot()).invoke(entry, 1L, null);
        // Because the set #{:raise} is the predicate, some returns :raise itself on a hit. Acts
        // [:play :raise] give :raise, and [:play] gives nil.
        return ((global::clojure.lang.IFn)RaiseActLookup.SomeVar.getRawRoot()).invoke(global::clojure.lang.PersistentHashSet.create(RaiseActLookup.RaiseKey), acts);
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
/// The five-argument function bound to card-interact-response. Its static constructor resolves
/// every keyword and var once, and each call reads var roots afresh through getRawRoot.
/// </summary>
public class CardInteractResponse : global::clojure.lang.AFunction
{
    /// <summary>
    /// Keywords are interned, so each field here is the same keyword as a literal of that name
    /// anywhere else in the runtime. This is what lets the equality and lookup tests in invoke
    /// work.
    /// </summary>
    static CardInteractResponse()
    {
        GameIdKey = clojure.lang.Keyword.intern((string) null, "game-id");
        BridgeViewIdKey = clojure.lang.Keyword.intern((string) null, "bridge-view-id");
        SelectorInteractTypeKey = clojure.lang.Keyword.intern("interact-type", "selector");
        GiveUpActViewKey = clojure.lang.Keyword.intern("bridge-view-id", "give-up-act-view");
        BridgeViewLinkKey = clojure.lang.Keyword.intern("hyperlink.type", "bridge-view");
        HyperlinkTypeKey = clojure.lang.Keyword.intern("hyperlink", "type");
        InGameHistoryKey = clojure.lang.Keyword.intern((string) null, "in-game-history?");
        SelectorKey = clojure.lang.Keyword.intern((string) null, "selector");
        DbKvKey = clojure.lang.Keyword.intern((string) null, "db-kv");
        EventIdKey = clojure.lang.Keyword.intern((string) null, "event-id");
        FCntMovesFromKey = clojure.lang.Keyword.intern("design", "f-cnt->moves-from");
        StartLineKey = clojure.lang.Keyword.intern((string) null, "start-line");
        InteractTypeKey = clojure.lang.Keyword.intern((string) null, "interact-type");
        SourceSpanKey = clojure.lang.Keyword.intern((string) null, "source-span");
        BidMultipliersKey = clojure.lang.Keyword.intern((string) null, "bid-multipliers");
        DesignCardSelectionKey = clojure.lang.Keyword.intern("design", "card-selection");
        RaiseKey = clojure.lang.Keyword.intern((string) null, "raise");
        MovesKey = clojure.lang.Keyword.intern((string) null, "moves");
        FSubGameSummaryKey = clojure.lang.Keyword.intern("design", "f-sub-game-summary");
        TurnAdviseSnKey = clojure.lang.Keyword.intern("nornerio.integrated-client.design.game.card.card-ui", "turn-advise-sn");
        EndColumnKey = clojure.lang.Keyword.intern((string) null, "end-column");
        TrumpKey = clojure.lang.Keyword.intern((string) null, "trump");
        MoveKey = clojure.lang.Keyword.intern((string) null, "move");
        PosKey = clojure.lang.Keyword.intern((string) null, "pos");
        TypeKey = clojure.lang.Keyword.intern((string) null, "type");
        FCntPossiMovesKey = clojure.lang.Keyword.intern("design", "f-cnt->possi-moves");
        ConnectionRequestTimeoutKey = clojure.lang.Keyword.intern((string) null, "connection-request-timeout");
        FNextActsKey = clojure.lang.Keyword.intern("design", "f-next-acts");
        StateKey = clojure.lang.Keyword.intern((string) null, "state");
        PreOutCardsKey = clojure.lang.Keyword.intern((string) null, "pre-out-cards");
        CardIdKey = clojure.lang.Keyword.intern((string) null, "card-id");
        HandKey = clojure.lang.Keyword.intern((string) null, "hand");
        GiveUpKey = clojure.lang.Keyword.intern((string) null, "give-up");
        ActKey = clojure.lang.Keyword.intern((string) null, "act");
        NewCardInteractKey = clojure.lang.Keyword.intern("event-id", "new-card-interact");
        OnClickKey = clojure.lang.Keyword.intern((string) null, "on-click");
        ColumnKey = clojure.lang.Keyword.intern((string) null, "column");
        RaiseClearedKey = clojure.lang.Keyword.intern((string) null, "raise-cleared?");
        DbAssocInKey = clojure.lang.Keyword.intern("db", "assoc-in");
        CardKey = clojure.lang.Keyword.intern((string) null, "card");
        RaiseResultViewKey = clojure.lang.Keyword.intern("game-object-view", "raise-result-view");
        GameAdvancerLinkKey = clojure.lang.Keyword.intern("hyperlink.type", "game-advancer");
        BuryKey = clojure.lang.Keyword.intern((string) null, "bury");
        InteractableKey = clojure.lang.Keyword.intern((string) null, "interactable");
        DbAssocKey = clojure.lang.Keyword.intern("db", "assoc");
        LineKey = clojure.lang.Keyword.intern((string) null, "line");
        ConnectionTimeoutKey = clojure.lang.Keyword.intern((string) null, "connection-timeout");
        ActiveKey = clojure.lang.Keyword.intern((string) null, "active");
        IdKey = clojure.lang.Keyword.intern((string) null, "id");
        RaiseActViewKey = clojure.lang.Keyword.intern("game-object-view", "raise-act-view");
        AdvancerKey = clojure.lang.Keyword.intern((string) null, "advancer");
        GameObjectViewLinkKey = clojure.lang.Keyword.intern("hyperlink.type", "game-object-view");
        EndLineKey = clojure.lang.Keyword.intern((string) null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern((string) null, "start-column");
        HyperlinkKey = clojure.lang.Keyword.intern((string) null, "hyperlink");
        DragInteractTypeKey = clojure.lang.Keyword.intern("interact-type", "drag");
        SnKey = clojure.lang.Keyword.intern((string) null, "sn");
        CardSelectionKey = clojure.lang.Keyword.intern((string) null, "card-selection");
        DragStopKey = clojure.lang.Keyword.intern("drag", "stop?");
        FCardsKey = clojure.lang.Keyword.intern("design", "f-cards");
        DbTxKey = clojure.lang.Keyword.intern((string) null, "db-tx");
        RaiseMulsKey = clojure.lang.Keyword.intern((string) null, "raise-muls");
        TrumpActViewKey = clojure.lang.Keyword.intern("bridge-view-id", "trump-act-view");
        DragKey = clojure.lang.Keyword.intern((string) null, "drag");
        CardSelectionLinkKey = clojure.lang.Keyword.intern("hyperlink.type", "card-selection");
        CardSelectedIdsKey = clojure.lang.Keyword.intern("design", "card-selected-ids");
        GameObjectIdKey = clojure.lang.Keyword.intern((string) null, "game-object-id");
        BidActViewKey = clojure.lang.Keyword.intern("game-object-view", "bid-act-view");
        GameViewKey = clojure.lang.Keyword.intern((string) null, "game-view");
        FInstantiateMovesKey = clojure.lang.Keyword.intern("design", "f-instantiate-moves");
        TextKey = clojure.lang.Keyword.intern((string) null, "text");
        BidKey = clojure.lang.Keyword.intern((string) null, "bid");
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        HideInteractUiVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.pre-out", "hide-interact-ui?");
        FirstVar = clojure.lang.RT.var("clojure.core", "first");
        ContainsVar = clojure.lang.RT.var("clojure.core", "contains?");
        PossibleMovesVar = clojure.lang.RT.var("norsavel.game-protocols.game", "-possible-moves");
        MaxVar = clojure.lang.RT.var("clojure.core", "max");
        IncVar = clojure.lang.RT.var("clojure.core", "inc");
        TurnStartAdviseVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-advisor", "turn-start-advise");
        InactiveBidViewVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-ui", "inactive-bid-view");
        StrVar = clojure.lang.RT.var("clojure.core", "str");
        InactiveGiveUpViewVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-ui", "inactive-give-up-view");
        MoveContentMatchVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-logic", "move-content-match?");
        ApplyVar = clojure.lang.RT.var("clojure.core", "apply");
        InteractUiVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-ui", "interact-ui");
        NotVar = clojure.lang.RT.var("clojure.core", "not");
        OutActVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-ui", "out-act");
        InactiveRaiseViewVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-ui", "inactive-raise-view");
        PartialVar = clojure.lang.RT.var("clojure.core", "partial");
        ConcatVar = clojure.lang.RT.var("clojure.core", "concat");
        IsSomeVar = clojure.lang.RT.var("clojure.core", "some?");
        InactiveTrumpViewVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-ui", "inactive-trump-view");
        SomeVar = clojure.lang.RT.var("clojure.core", "some");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
        FinalRaiseChoiceViewVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-ui", "final-raise-choice-view");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        SelectAdviseVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-advisor", "select-advise");
        StageTipsViewVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-ui", "stage-tips-view");
        MapVar = clojure.lang.RT.var("clojure.core", "map");
        FilterVar = clojure.lang.RT.var("clojure.core", "filter");
        CountVar = clojure.lang.RT.var("clojure.core", "count");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
        NotEqualsVar = clojure.lang.RT.var("clojure.core", "not=");
        VecVar = clojure.lang.RT.var("clojure.core", "vec");
        IsPosVar = clojure.lang.RT.var("clojure.core", "pos?");
        ResolveCfgVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-advisor", "resolve-cfg");
        KeysVar = clojure.lang.RT.var("clojure.core", "keys");
        GetVar = clojure.lang.RT.var("clojure.core", "get");
        InactiveRaiseResultViewVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-ui", "inactive-raise-result-view");
    }
    internal static global::clojure.lang.Keyword GameIdKey;

    static global::clojure.lang.Keyword BridgeViewIdKey;

    static global::clojure.lang.Keyword SelectorInteractTypeKey;

    static global::clojure.lang.Keyword GiveUpActViewKey;

    static global::clojure.lang.Keyword BridgeViewLinkKey;

    static global::clojure.lang.Keyword HyperlinkTypeKey;

    static global::clojure.lang.Keyword InGameHistoryKey;

    static global::clojure.lang.Keyword SelectorKey;

    static global::clojure.lang.Keyword DbKvKey;

    static global::clojure.lang.Keyword EventIdKey;

    static global::clojure.lang.Keyword FCntMovesFromKey;

    static global::clojure.lang.Keyword StartLineKey;

    static global::clojure.lang.Keyword InteractTypeKey;

    static global::clojure.lang.Keyword SourceSpanKey;

    static global::clojure.lang.Keyword BidMultipliersKey;

    static global::clojure.lang.Keyword DesignCardSelectionKey;

    static global::clojure.lang.Keyword RaiseKey;

    static global::clojure.lang.Keyword MovesKey;

    static global::clojure.lang.Keyword FSubGameSummaryKey;

    static global::clojure.lang.Keyword TurnAdviseSnKey;

    static global::clojure.lang.Keyword EndColumnKey;

    static global::clojure.lang.Keyword TrumpKey;

    static global::clojure.lang.Keyword MoveKey;

    static global::clojure.lang.Keyword PosKey;

    static global::clojure.lang.Keyword TypeKey;

    static global::clojure.lang.Keyword FCntPossiMovesKey;

    static global::clojure.lang.Keyword ConnectionRequestTimeoutKey;

    static global::clojure.lang.Keyword FNextActsKey;

    static global::clojure.lang.Keyword StateKey;

    static global::clojure.lang.Keyword PreOutCardsKey;

    /// <summary>
    /// These two are set by inline initializers, which C# runs before the static constructor body,
    /// so they are ready for invoke like the rest.
    /// </summary>
    static readonly global::clojure.lang.Keyword PassKey = clojure.lang.Keyword.intern((string) null, "pass"), CombiTypeKey = clojure.lang.Keyword.intern((string) null, "combi-type");

    static global::clojure.lang.Keyword CardIdKey;

    static global::clojure.lang.Keyword HandKey;

    static global::clojure.lang.Keyword GiveUpKey;

    static global::clojure.lang.Keyword ActKey;

    static global::clojure.lang.Keyword NewCardInteractKey;

    static global::clojure.lang.Keyword OnClickKey;

    static global::clojure.lang.Keyword ColumnKey;

    static global::clojure.lang.Keyword RaiseClearedKey;

    static global::clojure.lang.Keyword DbAssocInKey;

    static global::clojure.lang.Keyword CardKey;

    static global::clojure.lang.Keyword RaiseResultViewKey;

    static global::clojure.lang.Keyword GameAdvancerLinkKey;

    static global::clojure.lang.Keyword BuryKey;

    static global::clojure.lang.Keyword InteractableKey;

    static global::clojure.lang.Keyword DbAssocKey;

    static global::clojure.lang.Keyword LineKey;

    static global::clojure.lang.Keyword ConnectionTimeoutKey;

    static global::clojure.lang.Keyword ActiveKey;

    static global::clojure.lang.Keyword IdKey;

    static global::clojure.lang.Keyword RaiseActViewKey;

    static global::clojure.lang.Keyword AdvancerKey;

    static global::clojure.lang.Keyword GameObjectViewLinkKey;

    static global::clojure.lang.Keyword EndLineKey;

    static global::clojure.lang.Keyword StartColumnKey;

    static global::clojure.lang.Keyword HyperlinkKey;

    static global::clojure.lang.Keyword DragInteractTypeKey;

    static global::clojure.lang.Keyword SnKey;

    static global::clojure.lang.Keyword CardSelectionKey;

    static global::clojure.lang.Keyword DragStopKey;

    static global::clojure.lang.Keyword FCardsKey;

    static global::clojure.lang.Keyword DbTxKey;

    static global::clojure.lang.Keyword RaiseMulsKey;

    static global::clojure.lang.Keyword TrumpActViewKey;

    static global::clojure.lang.Keyword DragKey;

    static global::clojure.lang.Keyword CardSelectionLinkKey;

    static global::clojure.lang.Keyword CardSelectedIdsKey;

    static global::clojure.lang.Keyword GameObjectIdKey;

    static global::clojure.lang.Keyword BidActViewKey;

    static global::clojure.lang.Keyword GameViewKey;

    static global::clojure.lang.Keyword FInstantiateMovesKey;

    static global::clojure.lang.Keyword TextKey;

    static global::clojure.lang.Keyword BidKey;

    internal static global::clojure.lang.Var NthVar;

    static global::clojure.lang.Var HideInteractUiVar;

    static global::clojure.lang.Var FirstVar;

    static global::clojure.lang.Var ContainsVar;

    static global::clojure.lang.Var PossibleMovesVar;

    static global::clojure.lang.Var MaxVar;

    static global::clojure.lang.Var IncVar;

    static global::clojure.lang.Var TurnStartAdviseVar;

    static global::clojure.lang.Var InactiveBidViewVar;

    static global::clojure.lang.Var StrVar;

    static global::clojure.lang.Var InactiveGiveUpViewVar;

    static global::clojure.lang.Var MoveContentMatchVar;

    static global::clojure.lang.Var ApplyVar;

    static global::clojure.lang.Var InteractUiVar;

    static global::clojure.lang.Var NotVar;

    static global::clojure.lang.Var OutActVar;

    static global::clojure.lang.Var InactiveRaiseViewVar;

    static global::clojure.lang.Var PartialVar;

    static global::clojure.lang.Var ConcatVar;

    static global::clojure.lang.Var IsSomeVar;

    static global::clojure.lang.Var InactiveTrumpViewVar;

    internal static global::clojure.lang.Var SomeVar;

    static global::clojure.lang.Var AssocVar;

    static global::clojure.lang.Var FinalRaiseChoiceViewVar;

    static global::clojure.lang.Var SeqVar;

    static global::clojure.lang.Var SelectAdviseVar;

    static global::clojure.lang.Var StageTipsViewVar;

    static global::clojure.lang.Var MapVar;

    static global::clojure.lang.Var FilterVar;

    static global::clojure.lang.Var CountVar;

    static global::clojure.lang.Var EqualsVar;

    static global::clojure.lang.Var IsSeqVar;

    static global::clojure.lang.Var NotEqualsVar;

    static global::clojure.lang.Var VecVar;

    static global::clojure.lang.Var IsPosVar;

    static global::clojure.lang.Var ResolveCfgVar;

    static global::clojure.lang.Var KeysVar;

    static global::clojure.lang.Var GetVar;

    static global::clojure.lang.Var InactiveRaiseResultViewVar;

    public CardInteractResponse()
    {
    }
    /// <summary>
    /// Applies keyword-argument destructuring. A seq such as (:a 1 :b 2) becomes the hash map {:a 1
    /// :b 2}, and any other value, including a map or nil, is returned unchanged.
    /// </summary>
    static object Map(object x)
    {
        object isSeq = ((global::clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(x);
        return global::clojure.lang.RT.booleanCast(isSeq) ? (object)global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke(x)) : x;
    }

    /// <summary>
    /// Clojure truthiness for a boxed result: false and null are false and every other value is
    /// true, so 0 or an empty collection still counts as true.
    /// </summary>
    static bool Truthy(object x)
    {
        return x is bool ? (bool)x : x != null;
    }

    /// <summary>
    /// The table's answer to a card interaction, for the seat on screen: the stage tip; the play
    /// and pass buttons (the play button armed with the move the selected hand cards make, both
    /// hidden while the seat has neither act, a pre-out is pending or when replaying); the views
    /// of the acts the seat does not have; the card-pick assistant's selection after a click, and
    /// at the start of a turn (once per sn, remembered under ::turn-advise-sn).
    /// </summary>
    public override object invoke(object ctxArg, object eventArg, object cardEntityMap, object selfPos, object gameType)
    {
        // Both inputs go through Map, so callers may pass either maps or keyword-argument seqs.
        object ctx = Map(ctxArg);
        object @event = Map(eventArg);
        object fNextActs = global::clojure.lang.RT.get(ctx, FNextActsKey);
        object fInstantiateMoves = global::clojure.lang.RT.get(ctx, FInstantiateMovesKey);
        // A missing selection defaults to the empty set, so CardIdInSet always tests against a set
        // and simply matches no card.
        object selectedIds = global::clojure.lang.RT.get(ctx, CardSelectedIdsKey) ?? global::clojure.lang.PersistentHashSet.EMPTY;
        object dbKv = global::clojure.lang.RT.get(ctx, DbKvKey);
        object sn = global::clojure.lang.RT.get(@event, SnKey);
        object state = global::clojure.lang.RT.get(@event, StateKey);
        object gameId = global::clojure.lang.RT.get(@event, GameIdKey);
        object inHistory = global::clojure.lang.RT.get(@event, InGameHistoryKey);
        // Without an f-next-acts function the whole act map is nil. RT.get on nil then gives nil
        // acts, and every act check below finds nothing.
        object allNextActs = fNextActs == null ? null : ((global::clojure.lang.IFn)fNextActs).invoke(state);
        // The acts of the seat on screen. For example, allNextActs {0 [:bid] 1 []} with selfPos 0
        // gives [:bid].
        object acts = global::clojure.lang.RT.get(allNextActs, selfPos);
        // some with a set predicate gives :bid itself or nil. The result is reused as the
        // stage-tip flag and to choose between the active and inactive bid view.
        object bidding = ((global::clojure.lang.IFn)SomeVar.getRawRoot()).invoke(global::clojure.lang.PersistentHashSet.create(BidKey), acts);
        // The flag is passed as a real boolean rather than as the :bid keyword or nil.
        object stageTips = ((global::clojure.lang.IFn)StageTipsViewVar.getRawRoot()).invoke(allNextActs, Truthy(bidding) ? (object)true : (object)false, inHistory);
        // dbKv is called as a function of a key. When it is absent, the pre-out is nil and
        // hide-interact-ui? decides with nil.
        object preOut = dbKv == null ? null : ((global::clojure.lang.IFn)global::clojure.lang.RT.var("clojure.core", "identity").getRawRoot()).invoke(((global::clojure.lang.IFn)dbKv).invoke(PreOutCardsKey));
        // hide drives most of what follows. When it is true, both buttons are inactive, the bid,
        // trump and give-up views take their inactive form, and no advice or db transaction is
        // produced.
        bool hide = Truthy(((global::clojure.lang.IFn)HideInteractUiVar.getRawRoot()).invoke(preOut, @event)) || Truthy(inHistory);
        // the seat's hand, as card entities
        object hand = ((global::clojure.lang.IFn)FilterVar.getRawRoot()).invoke(new global::HandEntityPredicate(), ((global::clojure.lang.IFn)global::clojure.lang.RT.var("clojure.core", "vals").getRawRoot()).invoke(cardEntityMap));
        // selected holds the :card maps of hand entities whose card id is among the selected ids.
        // Ids of cards not in hand drop out: ids #{3 9} with only card 3 in hand yield one card.
        global::CardIdInSet isSelected = new global::CardIdInSet() { Ids = selectedIds };
        object selected = ((global::clojure.lang.IFn)MapVar.getRawRoot()).invoke(CardKey, ((global::clojure.lang.IFn)FilterVar.getRawRoot()).invoke(isSelected, hand));
        // out-act is a set, so some returns the first act in acts that puts cards out. Acts [:pass
        // :play] give :play, and acts with no such act give null.
        object outAct = ((global::clojure.lang.IFn)SomeVar.getRawRoot()).invoke(OutActVar.getRawRoot(), acts);
        object passAct = ((global::clojure.lang.IFn)SomeVar.getRawRoot()).invoke(global::clojure.lang.PersistentHashSet.create(PassKey), acts);
        // a seat with no :pass act passes with the rules' move of combi-type :pass, where it has one (Guandan's :play of no cards)
        object passMove = passAct == null ? null : global::clojure.lang.RT.mapUniqueKeys(ActKey, passAct);
        // The scan runs only when the seat has an out act, has no :pass act and the UI is shown;
        // otherwise the seq starts as null and the body never runs. It stops at the first possible
        // move whose :combi-type map holds :combi-type :pass, for example {:act :play :combi-type
        // {:combi-type :pass}}.
        for (global::clojure.lang.ISeq s = hide || outAct == null || passAct != null ? null : global::clojure.lang.RT.seq(((global::clojure.lang.IFn)PossibleMovesVar.getRawRoot()).invoke(state, selfPos)); s != null && passMove == null; s = s.next())
            if (global::clojure.lang.Util.equiv(PassKey, global::clojure.lang.RT.get(global::clojure.lang.RT.get(s.first(), CombiTypeKey), CombiTypeKey))) passMove = s.first();
        // the seat's possible moves of its out act, whatever their card count
        object fCntPossiMoves = global::clojure.lang.RT.get(ctx, FCntPossiMovesKey);
        // possible comes from the context's f-cnt->possi-moves for this state and seat. mapcat val
        // below flattens the values of its entries, and nil gives an empty sequence.
        object possible = fCntPossiMoves == null ? null : ((global::clojure.lang.IFn)fCntPossiMoves).invoke(state, selfPos);
        global::KeywordIs actIsOut = new global::KeywordIs() { Value = outAct };
        // Keeps the moves whose :act equals outAct. moves is consumed only under an outAct != null
        // guard, so the case where KeywordIs holds a null Value never reaches its users.
        object moves = ((global::clojure.lang.IFn)FilterVar.getRawRoot()).invoke(((global::clojure.lang.IFn)global::clojure.lang.RT.var("clojure.core", "comp").getRawRoot()).invoke(actIsOut, ActKey), ((global::clojure.lang.IFn)global::clojure.lang.RT.var("clojure.core", "mapcat").getRawRoot()).invoke(global::clojure.lang.RT.var("clojure.core", "val").getRawRoot(), possible));
        object move = null;
        // A match is tried only when there is an out act, an instantiation function and at least
        // one selected card. Otherwise move stays null, and the play button is active at most,
        // never clickable.
        if (outAct != null && fInstantiateMoves != null && ((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke(selected) != null)
        {
            global::MoveContentMatchFn matches = new global::MoveContentMatchFn();
            matches.Content = selected;
            global::FirstMoveFn first = new global::FirstMoveFn();
            first.MatchFn = fInstantiateMoves;
            first.state = state;
            // Moves whose content fits the selection go to f-instantiate-moves together with the
            // state and the selected cards, and the first instantiated move is kept. If no move
            // matches, FirstMoveFn returns null without calling the instantiator.
            move = first.invoke(((global::clojure.lang.IFn)FilterVar.getRawRoot()).invoke(matches, moves), selected);
        }
        // the move is sent for the game's next sn, the one the pre-out is shown under until then
        object nextSn = sn == null ? null : ((global::clojure.lang.IFn)IncVar.getRawRoot()).invoke(sn);
        // links starts as a one-element vector that holds the stage tip. It stays a vector, so the
        // later conj calls append at the end in order.
        object links = ((global::clojure.lang.IFn)VecVar.getRawRoot()).invoke(((global::clojure.lang.IFn)ConcatVar.getRawRoot()).invoke(global::clojure.lang.RT.vector(stageTips)));
        // the buttons are always sent: a seat with neither act (another seat's turn, the game over) gets both hidden
        object outBtn = global::clojure.lang.RT.mapUniqueKeys(ActiveKey, !hide && outAct != null, InteractableKey, !hide && move != null, OnClickKey, hide || move == null ? null : global::clojure.lang.RT.mapUniqueKeys(HyperlinkTypeKey, GameAdvancerLinkKey, GameIdKey, gameId, SnKey, nextSn, MoveKey, ((global::clojure.lang.IFn)AssocVar.getRawRoot()).invoke(move, ActKey, outAct)));
        // The pass button is either fully usable or fully inactive. Its move is {:act :pass} or
        // the pass-typed move found by the scan above.
        object passBtn = global::clojure.lang.RT.mapUniqueKeys(ActiveKey, !hide && passMove != null, InteractableKey, !hide && passMove != null, OnClickKey, hide || passMove == null ? null : global::clojure.lang.RT.mapUniqueKeys(HyperlinkTypeKey, GameAdvancerLinkKey, GameIdKey, gameId, SnKey, nextSn, MoveKey, passMove));
        // interact-ui turns the two button maps into link entries that are appended after the
        // stage tip. concat needs its result to be seqable.
        links = ((global::clojure.lang.IFn)VecVar.getRawRoot()).invoke(((global::clojure.lang.IFn)ConcatVar.getRawRoot()).invoke(links, ((global::clojure.lang.IFn)InteractUiVar.getRawRoot()).invoke(outBtn, passBtn)));
        // the bid, trump and give-up choices: the seat's possible moves of the act, the chosen one sent through the advancer
        object advancer = global::clojure.lang.RT.mapUniqueKeys(HyperlinkTypeKey, GameAdvancerLinkKey, GameIdKey, gameId, SnKey, nextSn);
        // The possible moves are fetched once, and only when the seat has a bid, trump or give-up
        // act and nothing is hidden. The three views below filter this shared list by act, and any
        // view that is active implies the list was fetched.
        object possibleMoves = hide || !Truthy(((global::clojure.lang.IFn)SomeVar.getRawRoot()).invoke(global::clojure.lang.PersistentHashSet.create(BidKey, TrumpKey, GiveUpKey), acts)) ? null : ((global::clojure.lang.IFn)PossibleMovesVar.getRawRoot()).invoke(state, selfPos);
        object fSubGameSummary = global::clojure.lang.RT.get(ctx, FSubGameSummaryKey);
        // Each of the bid, trump and give-up views adds exactly one entry, either the var's
        // inactive view value or an active link, so the entry count does not depend on the state.
        // The active bid link also carries :bid-multipliers, read from the sub-game summary of the
        // current state, or nil when the context has no summary function.
        if (!Truthy(bidding) || hide)
            links = ((global::clojure.lang.IFn)global::clojure.lang.RT.var("clojure.core", "conj").getRawRoot()).invoke(links, InactiveBidViewVar.getRawRoot());
        else
            links = ((global::clojure.lang.IFn)global::clojure.lang.RT.var("clojure.core", "conj").getRawRoot()).invoke(links, global::clojure.lang.RT.mapUniqueKeys(HyperlinkTypeKey, GameObjectViewLinkKey, GameObjectIdKey, BidActViewKey, ActiveKey, true,
                MovesKey, ((global::clojure.lang.IFn)VecVar.getRawRoot()).invoke(((global::clojure.lang.IFn)FilterVar.getRawRoot()).invoke(new global::IsBidActPredicate(), possibleMoves)), AdvancerKey, advancer,
                BidMultipliersKey, fSubGameSummary == null ? null : BidMultipliersKey.invoke(((global::clojure.lang.IFn)fSubGameSummary).invoke(state))));
        // Trump and give-up links use the bridge-view link type and a bridge-view id, unlike the
        // bid's game-object view. Both filter possibleMoves by their own act and share the same
        // advancer, which targets the next sn.
        if (!Truthy(((global::clojure.lang.IFn)SomeVar.getRawRoot()).invoke(global::clojure.lang.PersistentHashSet.create(TrumpKey), acts)) || hide)
            links = ((global::clojure.lang.IFn)global::clojure.lang.RT.var("clojure.core", "conj").getRawRoot()).invoke(links, InactiveTrumpViewVar.getRawRoot());
        else
            links = ((global::clojure.lang.IFn)global::clojure.lang.RT.var("clojure.core", "conj").getRawRoot()).invoke(links, global::clojure.lang.RT.mapUniqueKeys(HyperlinkTypeKey, BridgeViewLinkKey, BridgeViewIdKey, TrumpActViewKey, ActiveKey, true,
                MovesKey, ((global::clojure.lang.IFn)VecVar.getRawRoot()).invoke(((global::clojure.lang.IFn)FilterVar.getRawRoot()).invoke(new global::IsTrumpActPredicate(), possibleMoves)), AdvancerKey, advancer));
        // Same shape as the trump view, keyed by :give-up and filled by IsGiveUpActPredicate.
        if (!Truthy(((global::clojure.lang.IFn)SomeVar.getRawRoot()).invoke(global::clojure.lang.PersistentHashSet.create(GiveUpKey), acts)) || hide)
            links = ((global::clojure.lang.IFn)global::clojure.lang.RT.var("clojure.core", "conj").getRawRoot()).invoke(links, InactiveGiveUpViewVar.getRawRoot());
        else
            links = ((global::clojure.lang.IFn)global::clojure.lang.RT.var("clojure.core", "conj").getRawRoot()).invoke(links, global::clojure.lang.RT.mapUniqueKeys(HyperlinkTypeKey, BridgeViewLinkKey, BridgeViewIdKey, GiveUpActViewKey, ActiveKey, true,
                MovesKey, ((global::clojure.lang.IFn)VecVar.getRawRoot()).invoke(((global::clojure.lang.IFn)FilterVar.getRawRoot()).invoke(new global::IsGiveUpActPredicate(), possibleMoves)), AdvancerKey, advancer));
        // Raise is judged over all seats, not only this one, and hide plays no part in it. The
        // inactive raise view is appended only when no seat in the act map can raise; otherwise
        // this step adds nothing for raise.
        if (!Truthy(((global::clojure.lang.IFn)SomeVar.getRawRoot()).invoke(new global::RaiseActLookup(), allNextActs)))
            links = ((global::clojure.lang.IFn)global::clojure.lang.RT.var("clojure.core", "conj").getRawRoot()).invoke(links, InactiveRaiseViewVar.getRawRoot());
        // The transaction stays empty unless turn-start advice is considered below.
        object dbTx = global::clojure.lang.PersistentVector.EMPTY;
        // Advice needs an out act and a visible UI. Hidden turns, and turns without an out act,
        // return no advice and an empty transaction.
        if (outAct != null && !hide)
        {
            object cfg = ((global::clojure.lang.IFn)ResolveCfgVar.getRawRoot()).invoke(ctx, gameType);
            // Selector advice answers only an event whose id is :event-id/new-card-interact and
            // whose interact type is :interact-type/selector. Any other interact type skips it.
            bool selector = Truthy(((global::clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(NewCardInteractKey, global::clojure.lang.RT.get(@event, EventIdKey))) && Truthy(((global::clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(SelectorInteractTypeKey, global::clojure.lang.RT.get(@event, InteractTypeKey)));
            if (selector)
            {
                // select-advise receives the config, the out-act moves, nil, the event's :selector
                // value, the hand entities and the full context. A nil result adds no link.
                object advise = ((global::clojure.lang.IFn)SelectAdviseVar.getRawRoot()).invoke(cfg, moves, null, global::clojure.lang.RT.get(@event, SelectorKey), hand, ctx);
                if (advise != null)
                    links = ((global::clojure.lang.IFn)global::clojure.lang.RT.var("clojure.core", "conj").getRawRoot()).invoke(links, advise);
            }
            // The sn that was last advised is kept in dbKv under ::turn-advise-sn. Without dbKv it
            // reads as nil.
            object advisedSn = dbKv == null ? null : ((global::clojure.lang.IFn)dbKv).invoke(TurnAdviseSnKey);
            // not= makes this happen once per sn. If 6 is stored and the current sn is 7, advice
            // is produced and the transaction writes 7; a repeat call at sn 7 after that write
            // skips it. With no dbKv, or when the write is not applied, advice is recomputed on
            // every call whose sn is not nil.
            if (Truthy(((global::clojure.lang.IFn)NotEqualsVar.getRawRoot()).invoke(advisedSn, sn)))
            {
                object advise = ((global::clojure.lang.IFn)TurnStartAdviseVar.getRawRoot()).invoke(cfg, hand, moves);
                if (advise != null)
                    links = ((global::clojure.lang.IFn)global::clojure.lang.RT.var("clojure.core", "conj").getRawRoot()).invoke(links, advise);
                // The transaction is returned for the caller to apply, as a vector of one
                // [:db/assoc key value] step. It is set even when turn-start-advise returned nil,
                // so a turn without advice is still marked as advised.
                dbTx = global::clojure.lang.RT.vector(global::clojure.lang.RT.vector(DbAssocKey, TurnAdviseSnKey, sn));
            }
        }
        // Result shape: {:hyperlink links :db-tx dbTx}. links runs stage tip, button entries, bid,
        // trump, give-up, the inactive raise view when present, then any selector advice and
        // turn-start advice.
        return global::clojure.lang.RT.mapUniqueKeys(HyperlinkKey, links, DbTxKey, dbTx);
    }

    public override bool HasArity(int arity)
    {
        // Only the five-argument form (context, event, card entity map, seat, game type) exists.
        if (arity != 5)
        {
            return false;
        }

        return true;
    }
}

namespace nornerio.integrated_client.design.game.card
{
    /// <summary>
    /// Holds the top-level step that binds card-interact-response to a CardInteractResponse
    /// instance.
    /// </summary>
    public static class card_ui_expr_13
    {
        public static void eval()
        {
            global::clojure.lang.Var v1009;
            v1009 = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-ui", "card-interact-response");
            // invoke keeps every per-call value in locals, so one instance serves every call.
            v1009.bindRoot((object)new global::CardInteractResponse());
            // The metadata records the argument destructuring, a doc string and the source
            // location. invoke does not read any of it.
            v1009.setMeta((clojure.lang.IPersistentMap)(object)(global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string) null, "arglists"), (object)clojure.lang.PersistentList.create((global::System.Collections.IList)new object[] {(global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(new object[] {(global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern("design", "keys"), (object)(global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(new object[] {clojure.lang.Symbol.intern((string) null, "f-next-acts"), clojure.lang.Symbol.intern((string) null, "f-instantiate-moves"), clojure.lang.Symbol.intern((string) null, "f-cards"), clojure.lang.Symbol.intern((string) null, "card-selected-ids"), clojure.lang.Symbol.intern((string) null, "card-selection")}), (object)clojure.lang.Keyword.intern((string) null, "as"), (object)clojure.lang.Symbol.intern((string) null, "ctx")), (object)(global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string) null, "keys"), (object)(global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(new object[] {clojure.lang.Symbol.intern((string) null, "sn"), clojure.lang.Symbol.intern((string) null, "state"), clojure.lang.Symbol.intern((string) null, "game-id"), clojure.lang.Symbol.intern((string) null, "event-id"), clojure.lang.Symbol.intern((string) null, "interact-type"), clojure.lang.Symbol.intern((string) null, "in-game-history?")}), (object)clojure.lang.Keyword.intern((string) null, "as"), (object)clojure.lang.Symbol.intern((string) null, "event")), (object)clojure.lang.Symbol.intern((string) null, "card-entity-map"), (object)clojure.lang.Symbol.intern((string) null, "self-pos"), (object)clojure.lang.Symbol.intern((string) null, "game-type")})}), (object)clojure.lang.Keyword.intern((string) null, "doc"), (object)"牌交互后的响应设计，包括牌交互相关的UI、系统自动选牌等副作用。", (object)clojure.lang.Keyword.intern((string) null, "source-span"), (object)(global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string) null, "start-line"), (object)(object)171, (object)clojure.lang.Keyword.intern((string) null, "start-column"), (object)(object)2, (object)clojure.lang.Keyword.intern((string) null, "end-line"), (object)(object)309, (object)clojure.lang.Keyword.intern((string) null, "end-column"), (object)(object)48), (object)clojure.lang.Keyword.intern((string) null, "column"), (object)(object)2, (object)clojure.lang.Keyword.intern((string) null, "line"), (object)(object)171, (object)clojure.lang.Keyword.intern((string) null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_ui.clj"));
        }
    }
}

/// <summary>
/// Projects a map, or a keyword-argument seq, down to just :pos and :cards, and returns an
/// APersistentMap.
/// </summary>
public class CardPosMapper : global::clojure.lang.AFunction, global::Magic.Function<global::clojure.lang.APersistentMap, object>
{
    static CardPosMapper()
    {
        PosKey = clojure.lang.Keyword.intern((string) null, "pos");
        CardsKey = clojure.lang.Keyword.intern((string) null, "cards");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
    }
    internal static global::clojure.lang.Keyword PosKey;

    static global::clojure.lang.Keyword CardsKey;

    internal static global::clojure.lang.Var SeqVar;

    static global::clojure.lang.Var IsSeqVar;

    public CardPosMapper()
    {
    }
    public virtual global::clojure.lang.APersistentMap invokeTyped(object source)
    {
        var ahsource = source;
        object isSeq = ((global::clojure.lang.IFn)CardPosMapper.IsSeqVar.getRawRoot()).invoke(ahsource);
        // Same seq-to-map normalization as CardInteractResponse.Map. For example, (:pos 2 :cards
        // [c] :x 1) ends up as {:pos 2 :cards [c]}.
        object map = ((isSeq is bool ? (bool)isSeq : isSeq != null)) ? (object)clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)CardPosMapper.SeqVar.getRawRoot()).invoke((object)(global::clojure.lang.ISeq)ahsource)) : ahsource;
        object pos = clojure.lang.RT.get(map, (object)CardPosMapper.PosKey);
        var ahpos = pos;
        object cards = clojure.lang.RT.get(map, (object)CardPosMapper.CardsKey);
        var ahcards = cards;
        // Both keys are always present in the result, and a missing source key gives a nil value:
        // {:pos 1} maps to {:pos 1 :cards nil}.
        return (global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys((object)CardPosMapper.PosKey, (object)ahpos, (object)CardPosMapper.CardsKey, (object)ahcards);
    }

    public override object invoke(object source)
    {
        // The untyped entry point, which delegates to the typed one.
        return this.invokeTyped(source);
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
/// True when the value equals Value.
/// </summary>
public class KeywordIs : global::clojure.lang.AFunction
{
    /// <summary>
    /// Compared with Util.equiv, so a null Value matches a null input. CardInteractResponse
    /// composes it after :act to test a move's act.
    /// </summary>
    internal object Value;
    public override object invoke(object x)
    {
        // Returns a boxed bool, not the matched value.
        return global::clojure.lang.Util.equiv(Value, x);
    }
    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}

/// <summary>
/// True for a card entity of the hand on screen (raw area [:card-area-type/hand 0]).
/// </summary>
public class HandEntityPredicate : global::clojure.lang.AFunction
{
    /// <summary>
    /// Built once and shared by every instance. It is compared with Util.equiv against each
    /// entity's :raw-area-id, so another area or index, such as [:card-area-type/hand 1], is
    /// rejected.
    /// </summary>
    internal static object HandArea = global::clojure.lang.RT.vector(global::clojure.lang.Keyword.intern("card-area-type", "hand"), 0L);
    public override object invoke(object entity)
    {
        // An entity without :raw-area-id yields nil, which never equals the vector.
        return global::clojure.lang.Util.equiv(HandArea, global::clojure.lang.Keyword.intern((string) null, "raw-area-id").invoke(entity));
    }
    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}

/// <summary>
/// True for an entity whose card id is in Ids.
/// </summary>
public class CardIdInSet : global::clojure.lang.AFunction
{
    /// <summary>
    /// The set of selected card ids, tested with contains?.
    /// </summary>
    internal object Ids;
    public override object invoke(object entity)
    {
        // The id sits under the entity's :card map. An entity without one gives a nil id, which
        // matches only if nil is in Ids.
        object id = global::clojure.lang.Keyword.intern((string) null, "id").invoke(global::clojure.lang.Keyword.intern((string) null, "card").invoke(entity));
        // booleanCast turns the result of contains? into a plain bool for filter.
        return global::clojure.lang.RT.booleanCast(((global::clojure.lang.IFn)global::clojure.lang.RT.var("clojure.core", "contains?").getRawRoot()).invoke(Ids, id));
    }
    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}

namespace nornerio.integrated_client.design.game.card
{
    /// <summary>
    /// Binds out-act, the acts that put cards out of the hand.
    /// </summary>
    public static class card_ui_expr_12
    {
        /// <summary>
        /// CardInteractResponse reads this set through OutActVar.getRawRoot and uses it as the
        /// predicate for some, so it must be bound before card-interact-response is called.
        /// </summary>
        public static void eval()
        {
            global::clojure.lang.Var v = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-ui", "out-act");
            // Four acts: :play, :pay-tribute, :repay-tribute and :bury. Whichever of them appears
            // first in a seat's acts becomes that seat's out act.
            v.bindRoot(global::clojure.lang.PersistentHashSet.create(clojure.lang.Keyword.intern((string) null, "play"), clojure.lang.Keyword.intern((string) null, "pay-tribute"), clojure.lang.Keyword.intern((string) null, "repay-tribute"), clojure.lang.Keyword.intern((string) null, "bury")));
            // The metadata holds a doc string and the source location. Nothing here reads it.
            v.setMeta((clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string) null, "doc"), "The acts that put cards out of the hand", clojure.lang.Keyword.intern((string) null, "line"), 168, clojure.lang.Keyword.intern((string) null, "file"), "nornerio/integrated_client/design/game/card/card_ui.clj"));
        }
    }
}
