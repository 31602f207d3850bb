/*
 * Decides whether a stored pre-out should be shown against an incoming event, reroutes cards into
 * a pre-out area, and handles pre-out hyperlinks. ValidSnFn checks the game and yields the
 * pre-out's sn. ValidPreOutFn and PreOutMissFn build on it, and HideInteractUiFn and
 * ShowPreOutCardFn build on ValidPreOutFn, each reaching the lower one through its var on every
 * call. PreOutCardsUpdateFn reads the pre-out from :db-kv, asks show-pre-out-card? and, when it is
 * true, reduces PreOutAreaMoveFn over the moves; that step uses CardPartitionFn to split hand
 * entities. PreOutUpdater writes the :cancel or :miss flags that the show and hide predicates
 * later read.
 */
using clojure.lang;

public class PreOutUpdater : AFunction {
    internal static Keyword RetryKeyword;
    internal static Keyword ReconnectingKeyword;
    internal static Keyword DbKvKeyword;
    internal static Keyword EventIdKeyword;
    internal static Keyword MissKeyword;
    internal static Keyword SseStatusKeyword;
    internal static Keyword EventsKeyword;
    internal static Keyword UpdateTypeKeyword;
    internal static Keyword PreOutCardsKeyword;
    internal static Keyword CardSelectionKeyword;
    internal static Keyword AssocKeyword;
    internal static Keyword SlowKeyword;
    internal static Keyword HyperlinkKeyword;
    internal static Keyword CancelKeyword;
    internal static Keyword DbTxKeyword;
    internal static Keyword RefreshCardKeyword;
    internal static Keyword MessageKeyword;
    internal static Var TextRetryVar;
    internal static Var TipsPreOutVar;
    internal static Var AssocVar;
    internal static Var SeqVar;
    internal static Var EqualsVar;
    internal static Var IsSeqVar;
    internal static Var ConjVar;
    internal static Var TextSlowVar;
    internal static Var NotEqualsVar;
    /// <summary>
    /// Keywords and vars are interned once here. Each call reads the vars' current roots through
    /// getRawRoot, so a later rebinding of tips-pre-out, text-slow or text-retry takes effect
    /// without creating a new PreOutUpdater.
    /// </summary>
    static PreOutUpdater() {
        RetryKeyword = Keyword.intern((string)null, "retry");
        ReconnectingKeyword = Keyword.intern((string)null, "reconnecting");
        DbKvKeyword = Keyword.intern((string)null, "db-kv");
        EventIdKeyword = Keyword.intern((string)null, "event-id");
        MissKeyword = Keyword.intern((string)null, "miss");
        SseStatusKeyword = Keyword.intern((string)null, "sse-status");
        EventsKeyword = Keyword.intern((string)null, "events");
        UpdateTypeKeyword = Keyword.intern((string)null, "update-type");
        PreOutCardsKeyword = Keyword.intern((string)null, "pre-out-cards");
        CardSelectionKeyword = Keyword.intern("nornerio.integrated-client.design.game.card.pre-out", "card-selection");
        AssocKeyword = Keyword.intern("db", "assoc");
        SlowKeyword = Keyword.intern((string)null, "slow");
        HyperlinkKeyword = Keyword.intern((string)null, "hyperlink");
        CancelKeyword = Keyword.intern((string)null, "cancel");
        DbTxKeyword = Keyword.intern((string)null, "db-tx");
        RefreshCardKeyword = Keyword.intern("event-id", "refresh-card");
        MessageKeyword = Keyword.intern((string)null, "message");
        TextRetryVar = RT.var("nornerio.integrated-client.design.game.card.pre-out", "text-retry");
        TipsPreOutVar = RT.var("nornerio.integrated-client.design.game.card.pre-out", "tips-pre-out");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        EqualsVar = RT.var("clojure.core", "=");
        IsSeqVar = RT.var("clojure.core", "seq?");
        ConjVar = RT.var("clojure.core", "conj");
        TextSlowVar = RT.var("nornerio.integrated-client.design.game.card.pre-out", "text-slow");
        NotEqualsVar = RT.var("clojure.core", "not=");
    }
    /// <summary>
    /// Opens a pre-out-updater link: :slow shows the slow-network notice (not while reconnecting),
    /// :retry the retry notice; :cancel and :miss mark the stored pre-out so its cards go back,
    /// refresh the cards and show the link's message, if any.
    /// </summary>
    public override object invoke(object ctxArg, object eventArg) {
        // A keyword-argument caller can pass the context as a seq of alternating keys and values.
        // The seq is turned into a hash map so the RT.get lookups below work the same for either
        // form.
        object ctxIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(ctxArg);
        object ctx = (ctxIsSeq is bool ? (bool)ctxIsSeq : ctxIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(ctxArg)) : ctxArg;
        object dbKv = RT.get(ctx, DbKvKeyword);
        // The event gets the same seq-to-map conversion before its :hyperlink is read.
        object eventIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(eventArg);
        object @event = (eventIsSeq is bool ? (bool)eventIsSeq : eventIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(eventArg)) : eventArg;
        object hyperlink = RT.get(@event, HyperlinkKeyword);
        object updateType = RT.get(hyperlink, UpdateTypeKeyword);
        object message = RT.get(hyperlink, MessageKeyword);
        // Following Clojure truthiness, only nil and false count as false in these tests, which is
        // why each one checks for bool before checking for null.
        object slow = ((IFn)EqualsVar.getRawRoot()).invoke(updateType, SlowKeyword);
        if (slow is bool ? (bool)slow : slow != null) {
            // :sse-status is read by calling the keyword on dbKv, so a missing status is nil and
            // counts as online; only a status exactly equal to :reconnecting suppresses the
            // notice.
            object online = ((IFn)NotEqualsVar.getRawRoot()).invoke(ReconnectingKeyword, ((IFn)SseStatusKeyword).invoke(dbKv));
            // While reconnecting, the whole result is nil, so no hyperlink, transaction or event
            // is produced. Otherwise tips-pre-out builds the slow tip with nil as its first
            // argument.
            return (online is bool ? (bool)online : online != null) ? RT.mapUniqueKeys(HyperlinkKeyword, RT.vector(((IFn)TipsPreOutVar.getRawRoot()).invoke(null, TextSlowVar.getRawRoot()))) : null;
        }
        object retry = ((IFn)EqualsVar.getRawRoot()).invoke(updateType, RetryKeyword);
        if (retry is bool ? (bool)retry : retry != null) {
            // The retry tip is shown whatever the :sse-status is and, like the slow case, leaves
            // the stored pre-out untouched.
            return RT.mapUniqueKeys(HyperlinkKeyword, RT.vector(((IFn)TipsPreOutVar.getRawRoot()).invoke(null, TextRetryVar.getRawRoot())));
        }
        // :cancel or :miss: the flag of that name goes on the stored pre-out.
        object preOut = ((IFn)PreOutCardsKeyword).invoke(dbKv);
        // Without a message, :hyperlink is an empty vector rather than absent. With a message, one
        // tip is built by tips-pre-out with 3000 as its first argument, where the slow and retry
        // tips pass nil.
        object links = message == null ? PersistentVector.EMPTY : ((IFn)ConjVar.getRawRoot()).invoke(PersistentVector.EMPTY, ((IFn)TipsPreOutVar.getRawRoot()).invoke(3000L, message));
        // Example: updateType :cancel with a stored {:sn 4} yields :db-tx [[:db/assoc
        // :pre-out-cards {:sn 4 :cancel true}]] plus one {:event-id :event-id/refresh-card} event.
        // ShowPreOutCardFn and HideInteractUiFn then read that :cancel flag.
        return RT.mapUniqueKeys(DbTxKeyword, RT.vector(RT.vector(AssocKeyword, PreOutCardsKeyword, ((IFn)AssocVar.getRawRoot()).invoke(preOut, updateType, true))), EventsKeyword, RT.vector(RT.mapUniqueKeys(EventIdKeyword, RefreshCardKeyword)), HyperlinkKeyword, links);
    }
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Returns the pre-out's :sn when both maps carry :game-id values that are equal under
/// clojure.core/=, otherwise nil. Two missing game ids are both nil and therefore equal, so they
/// pass.
/// </summary>
public class ValidSnFn : AFunction {
    internal static Keyword GameIdKeyword;
    internal static Keyword SnKeyword;
    internal static Var EqualsVar;
    static ValidSnFn() {
        GameIdKeyword = Keyword.intern((string)null, "game-id");
        SnKeyword = Keyword.intern((string)null, "sn");
        EqualsVar = RT.var("clojure.core", "=");
    }
    public override object invoke(object preOut, object @event) {
        object sameGame = ((IFn)EqualsVar.getRawRoot()).invoke(((IFn)GameIdKeyword).invoke(preOut), ((IFn)GameIdKeyword).invoke(@event));
        // A pre-out from the same game but with no :sn also yields nil, and callers treat that the
        // same way as a game mismatch.
        return (sameGame is bool ? (bool)sameGame : sameGame != null) ? ((IFn)SnKeyword).invoke(preOut) : null;
    }
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Truthy only when the pre-out's sn is strictly greater than the event's :sn within the same game.
/// For example, pre-out sn 5 against event sn 3 gives true, while event sn 5 or 7 gives false.
/// </summary>
public class ValidPreOutFn : AFunction {
    internal static Keyword SnKeyword;
    internal static Var ValidSnVar;
    internal static Var GreaterThanVar;
    static ValidPreOutFn() {
        SnKeyword = Keyword.intern((string)null, "sn");
        ValidSnVar = RT.var("nornerio.integrated-client.design.game.card.pre-out", "valid-sn");
        GreaterThanVar = RT.var("clojure.core", ">");
    }
    public override object invoke(object preOut, object @event) {
        // valid-sn is read through its var on every call, so that var must be bound before this
        // runs.
        object sn = ((IFn)ValidSnVar.getRawRoot()).invoke(preOut, @event);
        object result;
        if (!(sn is bool ? (bool)sn : sn != null)) {
            result = null;
        } else {
            object eventSn = ((IFn)SnKeyword).invoke(@event);
            // A missing or false event :sn returns nil rather than false and keeps nil out of the
            // > comparison.
            if (!(eventSn is bool ? (bool)eventSn : eventSn != null)) {
                result = null;
            } else {
                result = ((IFn)GreaterThanVar.getRawRoot()).invoke(sn, eventSn);
            }
        }
        return result;
    }
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Answers whether the event confirms this pre-out's sn but with different cards. The game and sn
/// must both match; then the given cards are compared against (:cards (:move pre-out)) with
/// card-logic's cards-same?.
/// </summary>
public class PreOutMissFn : AFunction {
    internal static Keyword MoveKeyword;
    internal static Keyword CardsKeyword;
    internal static Keyword SnKeyword;
    internal static Var NotVar;
    internal static Var ValidSnVar;
    internal static Var CardsSameVar;
    internal static Var EqualsVar;
    static PreOutMissFn() {
        MoveKeyword = Keyword.intern((string)null, "move");
        CardsKeyword = Keyword.intern((string)null, "cards");
        SnKeyword = Keyword.intern((string)null, "sn");
        NotVar = RT.var("clojure.core", "not");
        ValidSnVar = RT.var("nornerio.integrated-client.design.game.card.pre-out", "valid-sn");
        CardsSameVar = RT.var("nornerio.integrated-client.design.game.card.card-logic", "cards-same?");
        EqualsVar = RT.var("clojure.core", "=");
    }
    public override object invoke(object preOut, object @event, object cards) {
        object sn = ((IFn)ValidSnVar.getRawRoot()).invoke(preOut, @event);
        object result;
        if (!(sn is bool ? (bool)sn : sn != null)) {
            result = null;
        } else {
            // Here the sn must equal the event's, unlike valid-pre-out?, which requires the
            // pre-out to be ahead. A different sn returns the false produced by =.
            object sameSn = ((IFn)EqualsVar.getRawRoot()).invoke(sn, ((IFn)SnKeyword).invoke(@event));
            if (!(sameSn is bool ? (bool)sameSn : sameSn != null)) {
                result = sameSn;
            } else {
                object sameCards = ((IFn)CardsSameVar.getRawRoot()).invoke(cards, ((IFn)CardsKeyword).invoke(((IFn)MoveKeyword).invoke(preOut)));
                // Example: pre-out sn 7 and event sn 7 with cards that cards-same? rejects gives
                // true, which is a miss; matching cards give false.
                result = !(sameCards is bool ? (bool)sameCards : sameCards != null) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
            }
        }
        return result;
    }
    public override bool HasArity(int arity) {
        if (arity != 3) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Returns the falsy value from valid-pre-out? when the pre-out is not ahead of the event.
/// Otherwise it returns true unless the pre-out carries a truthy :cancel, such as the one
/// PreOutUpdater writes.
/// </summary>
public class HideInteractUiFn : AFunction {
    internal static Keyword CancelKeyword;
    internal static Var ValidPreOutVar;
    internal static Var NotVar;
    static HideInteractUiFn() {
        CancelKeyword = Keyword.intern((string)null, "cancel");
        ValidPreOutVar = RT.var("nornerio.integrated-client.design.game.card.pre-out", "valid-pre-out?");
        NotVar = RT.var("clojure.core", "not");
    }
    public override object invoke(object preOut, object @event) {
        object valid = ((IFn)ValidPreOutVar.getRawRoot()).invoke(preOut, @event);
        object result;
        if (!(valid is bool ? (bool)valid : valid != null)) {
            result = valid;
        } else {
            object cancelled = ((IFn)CancelKeyword).invoke(preOut);
            result = !(cancelled is bool ? (bool)cancelled : cancelled != null) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
        }
        return result;
    }
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Uses the same gate as HideInteractUiFn, but any truthy one of :cancel, :miss or :bomb-effect? on
/// the pre-out makes the result false.
/// </summary>
public class ShowPreOutCardFn : AFunction {
    internal static Keyword MissKeyword;
    internal static Keyword BombEffectKeyword;
    internal static Keyword CancelKeyword;
    internal static Var ValidPreOutVar;
    internal static Var NotVar;
    static ShowPreOutCardFn() {
        MissKeyword = Keyword.intern((string)null, "miss");
        BombEffectKeyword = Keyword.intern((string)null, "bomb-effect?");
        CancelKeyword = Keyword.intern((string)null, "cancel");
        ValidPreOutVar = RT.var("nornerio.integrated-client.design.game.card.pre-out", "valid-pre-out?");
        NotVar = RT.var("clojure.core", "not");
    }
    public override object invoke(object preOut, object @event) {
        object valid = ((IFn)ValidPreOutVar.getRawRoot()).invoke(preOut, @event);
        object result;
        if (!(valid is bool ? (bool)valid : valid != null)) {
            result = valid;
        } else {
            object cancelled = ((IFn)CancelKeyword).invoke(preOut);
            object hidden;
            if (!(cancelled is bool ? (bool)cancelled : cancelled != null)) {
                object missed = ((IFn)MissKeyword).invoke(preOut);
                hidden = (missed is bool ? (bool)missed : missed != null) ? missed : ((IFn)BombEffectKeyword).invoke(preOut);
            } else {
                hidden = cancelled;
            }
            // This equals (not (or cancel miss bomb-effect?)). For example, a valid pre-out with
            // only :bomb-effect? true returns false, and one with none of the three flags returns
            // true.
            result = !(hidden is bool ? (bool)hidden : hidden != null) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
        }
        return result;
    }
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Reducer step over card entities with an accumulator of [placed remaining]. placed is a vector
/// indexed like the pre-out's cards, and remaining collects entities whose card is not among them.
/// Mapper must be set to a map from card id to index before reduce runs.
/// </summary>
public class CardPartitionFn : AFunction {
    internal static Keyword CardKeyword;
    internal static Keyword IdKeyword;
    internal static Var NthVar;
    internal static Var AssocVar;
    internal static Var ConjVar;
    internal object Mapper;
    static CardPartitionFn() {
        CardKeyword = Keyword.intern((string)null, "card");
        IdKeyword = Keyword.intern((string)null, "id");
        NthVar = RT.var("clojure.core", "nth");
        AssocVar = RT.var("clojure.core", "assoc");
        ConjVar = RT.var("clojure.core", "conj");
    }
    public override APersistentVector invokeTyped(object accumulator, object entity) {
        object placed = ((IFn)NthVar.getRawRoot()).invoke(accumulator, (object)0L, (object)null);
        object remaining = ((IFn)NthVar.getRawRoot()).invoke(accumulator, (object)1L, (object)null);
        // The entity's (:id (:card entity)) is looked up in Mapper. Index 0 is a non-null long, so
        // the first pre-out card counts as found.
        object index = ((IFn)Mapper).invoke(((IFn)IdKeyword).invoke(((IFn)CardKeyword).invoke(entity)));
        APersistentVector result;
        if (!(index is bool ? (bool)index : index != null)) {
            result = (APersistentVector)RT.vector(new object[]{placed, ((IFn)ConjVar.getRawRoot()).invoke(remaining, entity)});
        } else {
            // assoc fills the slot at that index. A second entity with the same card id overwrites
            // the first, which then ends up in neither vector.
            result = (APersistentVector)RT.vector(new object[]{((IFn)AssocVar.getRawRoot()).invoke(placed, index, entity), remaining});
        }
        return result;
    }
    /// <summary>
    /// The object-returning invoke forwards to invokeTyped so that reduce can call this step
    /// through IFn.
    /// </summary>
    public override object invoke(object accumulator, object entity) {
        return invokeTyped(accumulator, entity);
    }
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Reducer step over moves that moves pre-out cards out of hand moves. PreOutCards must hold the
/// stored pre-out before reduce starts.
/// </summary>
public class PreOutAreaMoveFn : AFunction {
    internal static Keyword PreOutAreaTypeKeyword;
    internal static Keyword MoveKeyword;
    internal static Keyword AreaIdKeyword;
    internal static Keyword CardKeyword;
    internal static Keyword IdKeyword;
    internal static Keyword CardsKeyword;
    internal static Keyword CardsEntityKeyword;
    internal static Var NthVar;
    internal static Var ZipmapVar;
    internal static Var ReduceVar;
    internal static Var AssocVar;
    internal static Var MapVar;
    internal static Var CountVar;
    internal static Var RangeVar;
    internal static Var ConjVar;
    internal static Var VecVar;
    internal static Var RepeatVar;
    internal object PreOutCards;
    static PreOutAreaMoveFn() {
        PreOutAreaTypeKeyword = Keyword.intern("card-area-type", "pre-out");
        MoveKeyword = Keyword.intern((string)null, "move");
        AreaIdKeyword = Keyword.intern((string)null, "area-id");
        CardKeyword = Keyword.intern((string)null, "card");
        IdKeyword = Keyword.intern((string)null, "id");
        CardsKeyword = Keyword.intern((string)null, "cards");
        CardsEntityKeyword = Keyword.intern((string)null, "cards-entity");
        NthVar = RT.var("clojure.core", "nth");
        ZipmapVar = RT.var("clojure.core", "zipmap");
        ReduceVar = RT.var("clojure.core", "reduce");
        AssocVar = RT.var("clojure.core", "assoc");
        MapVar = RT.var("clojure.core", "map");
        CountVar = RT.var("clojure.core", "count");
        RangeVar = RT.var("clojure.core", "range");
        ConjVar = RT.var("clojure.core", "conj");
        VecVar = RT.var("clojure.core", "vec");
        RepeatVar = RT.var("clojure.core", "repeat");
    }
    public override object invoke(object moves, object move) {
        object areaId = ((IFn)AreaIdKeyword).invoke(move);
        object result;
        // A move into [:card-area-type/out 0] is dropped: the accumulator is returned without it.
        if (Util.equiv(areaId, (object)RT.vector(new object[]{Keyword.intern("card-area-type", "out"), (object)0L}))) {
            result = moves;
        } else if (Util.equiv(areaId, (object)RT.vector(new object[]{Keyword.intern("card-area-type", "hand"), (object)0L}))) {
            object entities = ((IFn)CardsEntityKeyword).invoke(move);
            // Ids are taken in order from (:cards (:move pre-out)), and zipmap pairs each one with
            // its position from an endless range. For example, ids [a b c] give {a 0, b 1, c 2}.
            object ids = ((IFn)MapVar.getRawRoot()).invoke((object)IdKeyword, ((IFn)CardsKeyword).invoke(((IFn)MoveKeyword).invoke(PreOutCards)));
            object indexById = ((IFn)ZipmapVar.getRawRoot()).invoke(ids, ((IFn)RangeVar.getRawRoot()).invoke());
            IFn reduce = (IFn)ReduceVar.getRawRoot();
            CardPartitionFn partition = new CardPartitionFn();
            partition.Mapper = indexById;
            // placed starts as one nil per entry of that map, and remaining starts as []. With
            // hand entities A and X whose card ids are b and x, the result is [[nil A nil] [X]].
            object parts = reduce.invoke((object)partition, (object)RT.vector(new object[]{((IFn)VecVar.getRawRoot()).invoke(((IFn)RepeatVar.getRawRoot()).invoke((object)RT.count(indexById), (object)null)), PersistentVector.EMPTY}), entities);
            object placed = ((IFn)NthVar.getRawRoot()).invoke(parts, (object)0L, (object)null);
            object remaining = ((IFn)NthVar.getRawRoot()).invoke(parts, (object)1L, (object)null);
            object handMove = ((IFn)AssocVar.getRawRoot()).invoke(move, (object)CardsEntityKeyword, remaining);
            // Both moves keep the original move's other keys. The pre-out move gets the placed
            // vector, nil slots included, and the area [:card-area-type/pre-out 0].
            object preOutMove = ((IFn)AssocVar.getRawRoot()).invoke(move, (object)CardsEntityKeyword, placed, (object)AreaIdKeyword, (object)RT.vector(new object[]{PreOutAreaTypeKeyword, (object)0L}));
            // The reduce in PreOutCardsUpdateFn starts from nil, and conj onto nil builds a list
            // that grows at the front. Moves therefore come out in reverse order, and this
            // preOutMove ends up ahead of its handMove.
            result = ((IFn)ConjVar.getRawRoot()).invoke(((IFn)ConjVar.getRawRoot()).invoke(moves, handMove), preOutMove);
        } else {
            result = ((IFn)ConjVar.getRawRoot()).invoke(moves, move);
        }
        return result;
    }
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Rewrites a move list for pre-out display. options is a map, or a keyword-arg seq, carrying
/// :db-kv.
/// </summary>
public class PreOutCardsUpdateFn : AFunction {
    internal static Keyword DbKvKeyword;
    internal static Keyword StartLineKeyword;
    internal static Keyword SourceSpanKeyword;
    internal static Keyword PreOutAreaTypeKeyword;
    internal static Keyword EndColumnKeyword;
    internal static Keyword MoveKeyword;
    internal static Keyword PreOutCardsKeyword;
    internal static Keyword AreaIdKeyword;
    internal static Keyword ColumnKeyword;
    internal static Keyword CardKeyword;
    internal static Keyword LineKeyword;
    internal static Keyword IdKeyword;
    internal static Keyword CardsKeyword;
    internal static Keyword EndLineKeyword;
    internal static Keyword StartColumnKeyword;
    internal static Keyword CardsEntityKeyword;
    internal static Var NthVar;
    internal static Var ShowPreOutCardVar;
    internal static Var ZipmapVar;
    internal static Var ReduceVar;
    internal static Var AssocVar;
    internal static Var SeqVar;
    internal static Var MapVar;
    internal static Var CountVar;
    internal static Var IsSeqVar;
    internal static Var RangeVar;
    internal static Var ConjVar;
    internal static Var VecVar;
    internal static Var RepeatVar;
    static PreOutCardsUpdateFn() {
        DbKvKeyword = Keyword.intern((string)null, "db-kv");
        StartLineKeyword = Keyword.intern((string)null, "start-line");
        SourceSpanKeyword = Keyword.intern((string)null, "source-span");
        PreOutAreaTypeKeyword = Keyword.intern("card-area-type", "pre-out");
        EndColumnKeyword = Keyword.intern((string)null, "end-column");
        MoveKeyword = Keyword.intern((string)null, "move");
        PreOutCardsKeyword = Keyword.intern((string)null, "pre-out-cards");
        AreaIdKeyword = Keyword.intern((string)null, "area-id");
        ColumnKeyword = Keyword.intern((string)null, "column");
        CardKeyword = Keyword.intern((string)null, "card");
        LineKeyword = Keyword.intern((string)null, "line");
        IdKeyword = Keyword.intern((string)null, "id");
        CardsKeyword = Keyword.intern((string)null, "cards");
        EndLineKeyword = Keyword.intern((string)null, "end-line");
        StartColumnKeyword = Keyword.intern((string)null, "start-column");
        CardsEntityKeyword = Keyword.intern((string)null, "cards-entity");
        NthVar = RT.var("clojure.core", "nth");
        ShowPreOutCardVar = RT.var("nornerio.integrated-client.design.game.card.pre-out", "show-pre-out-card?");
        ZipmapVar = RT.var("clojure.core", "zipmap");
        ReduceVar = RT.var("clojure.core", "reduce");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        MapVar = RT.var("clojure.core", "map");
        CountVar = RT.var("clojure.core", "count");
        IsSeqVar = RT.var("clojure.core", "seq?");
        RangeVar = RT.var("clojure.core", "range");
        ConjVar = RT.var("clojure.core", "conj");
        VecVar = RT.var("clojure.core", "vec");
        RepeatVar = RT.var("clojure.core", "repeat");
    }
    public override object invoke(object options, object @event, object moves) {
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(options);
        object optionMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)options)) : options;
        object dbKv = RT.get(optionMap, (object)DbKvKeyword);
        // dbKv is called as a function, so it must be a map or another IFn that holds
        // :pre-out-cards.
        object preOutCards = ((IFn)dbKv).invoke((object)PreOutCardsKeyword);
        object show = ((IFn)ShowPreOutCardVar.getRawRoot()).invoke(preOutCards, @event);
        object result;
        // When the pre-out is not to be shown, moves is returned exactly as given, keeping its
        // order and collection type.
        if (!(show is bool ? (bool)show : show != null)) {
            result = moves;
        } else {
            IFn reduce = (IFn)ReduceVar.getRawRoot();
            PreOutAreaMoveFn step = new PreOutAreaMoveFn();
            step.PreOutCards = preOutCards;
            // The reduction starts from nil, so a non-empty result is a list in reverse move
            // order, and an empty moves gives nil rather than an empty collection.
            result = reduce.invoke((object)((IObj)step).withMeta((IPersistentMap)RT.mapUniqueKeys(new object[]{LineKeyword, (object)206, ColumnKeyword, (object)16, SourceSpanKeyword, RT.mapUniqueKeys(new object[]{StartLineKeyword, (object)206, StartColumnKeyword, (object)16, EndLineKeyword, (object)225, EndColumnKeyword, (object)32})})), (object)null, moves);
        }
        return result;
    }
    public override bool HasArity(int arity) {
        if (arity != 3) {
            return false;
        }
        return true;
    }
}
