/*
 * Defines move-anim data and picks the :move animation of every card when a card area is updated.
 * DefineMoveOutOther binds move-out-other, a :sub-move map of bezier curves for z position and
 * rotation, and DefineSelectDuration binds select-duration to 100. CardInteractHandler turns state
 * and area seqs into maps, reads the card-entity map and the game-time function, samples the time
 * once, takes the interact type and instant-move flag from the event and splits the area id. It
 * stores these in a new MoveAnimClosure, whose invoke takes an index and a card and returns the
 * card with its :move set, and hands it to update-indexed-area-cards.
 */
using System.Runtime.CompilerServices;
using clojure.lang;

namespace nornerio.integrated_client.design.game.card.card_area {
    public static class move_anim_expr_0 {
        
        public static void DefineMoveOutOther() {
            // RT.var interns move-out-other in the move-anim namespace if it is absent, so this
            // works whether or not the namespace already holds the var.
            Var move_out_other = RT.var("nornerio.integrated-client.design.game.card.card-area.move-anim", "move-out-other");
            // Each :move-target entry names a :move-type/curve-bezier move and its curve id;
            // MoveAnimClosure merges this whole map into a card's move when simple-moves rejects
            // the card's area pair, adding :sub-move next to :start-at-game and :duration.
            move_out_other.bindRoot(RT.map(Keyword.intern(null, "sub-move"), RT.map(Keyword.intern("move-target", "position-z"), RT.map(Keyword.intern(null, "move-type"), Keyword.intern("move-type", "curve-bezier"), Keyword.intern(null, "curve-id"), Keyword.intern("curve-id", "card-out-p-z")), Keyword.intern("move-target", "rotation"), RT.map(Keyword.intern(null, "move-type"), Keyword.intern("move-type", "curve-bezier"), Keyword.intern(null, "curve-id"), Keyword.intern("curve-id", "card-out-r")))));
            // The metadata only records where the form sits in its source; the bound value does
            // not depend on it.
            move_out_other.setMeta(((IPersistentMap)(RT.map(Keyword.intern(null, "source-span"), RT.map(Keyword.intern(null, "start-line"), 6, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 9, Keyword.intern(null, "end-column"), 93), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 6, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/move_anim.clj"))));
        }
    }
    
    public static class move_anim_expr_4 {
        
        public static void DefineSelectDuration() {
            Var select_duration = RT.var("nornerio.integrated-client.design.game.card.card-area.move-anim", "select-duration");
            // The long 100 becomes the :duration of selection moves in MoveAnimClosure, in place
            // of the card-move-duration used for moves between areas.
            select_duration.bindRoot(100L);
            select_duration.setMeta(((IPersistentMap)(RT.map(Keyword.intern(null, "source-span"), RT.map(Keyword.intern(null, "start-line"), 27, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 27, Keyword.intern(null, "end-column"), 26), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 27, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/move_anim.clj"))));
        }
    }
}

/// <summary>
/// One instance serves one area update; its fields are plain instance fields with no locking,
/// filled once by CardInteractHandler and then only read by invoke.
/// </summary>
public class MoveAnimClosure : AFunction {
    
    /// <summary>
    /// Keyword: :card-area-type/hand
    /// </summary>
    internal static Keyword CardAreaTypeHand;
    
    /// <summary>
    /// Keyword: :hold?
    /// </summary>
    internal static Keyword HoldKey;
    
    /// <summary>
    /// Keyword: :start-at-game
    /// </summary>
    internal static Keyword StartAtGameKey;
    
    /// <summary>
    /// Keyword: :card-area-type/pre-out
    /// </summary>
    internal static Keyword CardAreaTypePreOut;
    
    /// <summary>
    /// Keyword: :dragging-offset
    /// </summary>
    internal static Keyword DraggingOffsetKey;
    
    /// <summary>
    /// Keyword: :move
    /// </summary>
    internal static Keyword MoveKey;
    
    /// <summary>
    /// Keyword: :duration
    /// </summary>
    internal static Keyword DurationKey;
    
    /// <summary>
    /// Keyword: :area-id
    /// </summary>
    internal static Keyword AreaIdKey;
    
    /// <summary>
    /// Keyword: :card
    /// </summary>
    internal static Keyword CardKey;
    
    /// <summary>
    /// Keyword: :id
    /// </summary>
    internal static Keyword IdKey;
    
    /// <summary>
    /// Keyword: :position
    /// </summary>
    internal static Keyword PositionKey;
    
    /// <summary>
    /// Keyword: :card-area-type/deal-hand
    /// </summary>
    internal static Keyword CardAreaTypeDealHand;
    
    /// <summary>
    /// Keyword: :card-area-type/out
    /// </summary>
    internal static Keyword CardAreaTypeOut;

    /// <summary>
    /// Var: #&apos;clojure.core/first
    /// </summary>
    internal static Var FirstVar;

    /// <summary>
    /// Var: #&apos;clojure.core/merge
    /// </summary>
    internal static Var MergeVar;

    /// <summary>
    /// Var: #&apos;nornerio.integrated-client.design.game.card.card-area.move-anim/simple-moves
    /// </summary>
    internal static Var SimpleMovesVar;

    /// <summary>
    /// Var: #&apos;clojure.core/not
    /// </summary>
    internal static Var NotVar;

    /// <summary>
    /// Var: #&apos;clojure.core/assoc
    /// </summary>
    internal static Var AssocVar;

    /// <summary>
    /// Var: #&apos;nornerio.integrated-client.design.game.card.card-area.move-anim/select-duration
    /// </summary>
    internal static Var SelectDurationVar;

    /// <summary>
    /// Var: #&apos;clojure.core/+
    /// </summary>
    internal static Var AddVar;

    /// <summary>
    /// Var: #&apos;clojure.core/=
    /// </summary>
    internal static Var EqualsVar;

    /// <summary>
    /// Var: #&apos;clojure.core/get-in
    /// </summary>
    internal static Var GetInVar;

    /// <summary>
    /// Var: #&apos;clojure.core/not=
    /// </summary>
    internal static Var NotEqualsVar;

    /// <summary>
    /// Var: #&apos;clojure.core/*
    /// </summary>
    internal static Var MultiplyVar;
    
    /// <summary>
    /// Previous card entities, looked up with the card's :card :id; the entry found supplies the
    /// earlier :area-id, :position and :move.
    /// </summary>
    internal object CardEntity;
    
    /// <summary>
    /// When truthy, invoke returns every card untouched, with no move at all.
    /// </summary>
    internal object InstantMove;
    
    /// <summary>
    /// Current area id; a card whose previous :area-id differs from it counts as moved between
    /// areas.
    /// </summary>
    internal object AreaId;
    
    /// <summary>
    /// First element of the area id: the destination half of the simple-moves pair and the value
    /// checked against :card-area-type/deal-hand.
    /// </summary>
    internal object AreaStart;
    
    /// <summary>
    /// Truthy only for :event-id/new-card-interact events, where it holds the result of
    /// select-interact-types; it gates the selection move.
    /// </summary>
    internal object InteractType;
    
    /// <summary>
    /// {:start-at-game now}, the start of every move except dealt ones.
    /// </summary>
    internal APersistentMap StartState;
    
    /// <summary>
    /// Game time sampled once per handler call, so all cards of one update share the same base
    /// time.
    /// </summary>
    internal object now;
    
    /// <summary>
    /// Second element of the area id, or null when the id has fewer than two elements.
    /// </summary>
    internal object AreaEnd;
    
    /// <summary>
    /// Keywords and vars are resolved once per type; invoke reads var roots through getRawRoot on
    /// each call, so a var rebound later is still seen.
    /// </summary>
    static MoveAnimClosure() {
        CardAreaTypeHand = Keyword.intern("card-area-type", "hand");
        HoldKey = Keyword.intern(null, "hold?");
        StartAtGameKey = Keyword.intern(null, "start-at-game");
        CardAreaTypePreOut = Keyword.intern("card-area-type", "pre-out");
        DraggingOffsetKey = Keyword.intern(null, "dragging-offset");
        MoveKey = Keyword.intern(null, "move");
        DurationKey = Keyword.intern(null, "duration");
        AreaIdKey = Keyword.intern(null, "area-id");
        CardKey = Keyword.intern(null, "card");
        IdKey = Keyword.intern(null, "id");
        PositionKey = Keyword.intern(null, "position");
        CardAreaTypeDealHand = Keyword.intern("card-area-type", "deal-hand");
        CardAreaTypeOut = Keyword.intern("card-area-type", "out");
        FirstVar = RT.var("clojure.core", "first");
        MergeVar = RT.var("clojure.core", "merge");
        SimpleMovesVar = RT.var("nornerio.integrated-client.design.game.card.card-area.move-anim", "simple-moves");
        NotVar = RT.var("clojure.core", "not");
        AssocVar = RT.var("clojure.core", "assoc");
        SelectDurationVar = RT.var("nornerio.integrated-client.design.game.card.card-area.move-anim", "select-duration");
        AddVar = RT.var("clojure.core", "+");
        EqualsVar = RT.var("clojure.core", "=");
        GetInVar = RT.var("clojure.core", "get-in");
        NotEqualsVar = RT.var("clojure.core", "not=");
        MultiplyVar = RT.var("clojure.core", "*");
    }
    
    public MoveAnimClosure() {
    }

    /// <summary>
    /// The :move of one card entity of the area: held while dragged, a short move when a selection
    /// raises or lowers it, a timed move (the move-out sub-move unless the area pair is a simple
    /// one) when it comes from another area, dealt cards one after another.
    /// </summary>
    public override object invoke(object idx, object card) {
        // Instant moves win over everything, dragging included: the new card is returned as given,
        // so no previous :move is carried over either.
        if (RT.booleanCast(InstantMove)) {
            return card;
        }
        // A card with a truthy :dragging-offset gets {:hold? true} as its move, replacing whatever
        // move it had, before any area or position check.
        if (RT.booleanCast(DraggingOffsetKey.invoke(card))) {
            return ((IFn)AssocVar.getRawRoot()).invoke(card, MoveKey, RT.mapUniqueKeys(HoldKey, true));
        }
        // prev is null for a card with no earlier entity; then prevAreaId is null, and both later
        // branches that need prev are skipped.
        object prev = RT.get(CardEntity, IdKey.invoke(CardKey.invoke(card)));
        object prevAreaId = AreaIdKey.invoke(prev);
        object moved = ((IFn)NotEqualsVar.getRawRoot()).invoke(prevAreaId, AreaId);
        if (prev != null && RT.booleanCast(moved)) {
            // The pair joins where the card was with where it goes: a prevAreaId of [a b] and an
            // area whose id starts with c give [a c], which simple-moves judges.
            object fromTo = RT.vector(((IFn)FirstVar.getRawRoot()).invoke(prevAreaId), AreaStart);
            object simple = ((IFn)SimpleMovesVar.getRawRoot()).invoke(fromTo);
            object dealt = ((IFn)EqualsVar.getRawRoot()).invoke(AreaStart, CardAreaTypeDealHand);
            // Dealt cards start one after another: with now at 1000, cards at idx 0, 1 and 2 start
            // at 1000, 1040 and 1080; other arrivals start at now through StartState.
            object start = RT.booleanCast(dealt) ? (object)RT.mapUniqueKeys(StartAtGameKey, ((IFn)AddVar.getRawRoot()).invoke(now, ((IFn)MultiplyVar.getRawRoot()).invoke(idx, 40L))) : StartState;
            // card-move-duration is looked up by name on every call rather than held in a static
            // field, and its root becomes the :duration.
            object move = ((IFn)MergeVar.getRawRoot()).invoke(start, RT.mapUniqueKeys(DurationKey, RT.var("nornerio.integrated-client.design.game.card.card-area.move-anim", "card-move-duration").getRawRoot()));
            // A falsy simple-moves result adds the :sub-move curves of move-out-other; merge keeps
            // the start and duration keys, since the map defined here holds only :sub-move.
            if (!RT.booleanCast(simple)) {
                move = ((IFn)MergeVar.getRawRoot()).invoke(move, RT.var("nornerio.integrated-client.design.game.card.card-area.move-anim", "move-out-other").getRawRoot());
            }
            return ((IFn)AssocVar.getRawRoot()).invoke(card, MoveKey, move);
        }
        // Compares the old and new :position; with prev null, this compares null against the
        // card's position.
        object raised = ((IFn)NotEqualsVar.getRawRoot()).invoke(PositionKey.invoke(prev), PositionKey.invoke(card));
        // A selection move needs all three: an interact type from a new-card-interact event, an
        // earlier entity and a changed position. It starts now and lasts select-duration.
        if (RT.booleanCast(InteractType) && prev != null && RT.booleanCast(raised)) {
            return ((IFn)AssocVar.getRawRoot()).invoke(card, MoveKey, ((IFn)MergeVar.getRawRoot()).invoke(StartState, RT.mapUniqueKeys(DurationKey, SelectDurationVar.getRawRoot())));
        }
        // Unchanged cards keep the move they had, so a running move is not restarted.
        object kept = ((IFn)GetInVar.getRawRoot()).invoke(prev, RT.vector(MoveKey));
        // get-in on a null prev gives null, so a brand-new card, or one whose earlier entity had
        // no :move, comes back without one.
        return kept == null ? card : ((IFn)AssocVar.getRawRoot()).invoke(card, MoveKey, kept);
    }
    
    /// <summary>
    /// Only the two-argument form, index and card, is implemented.
    /// </summary>
    public override bool HasArity(int arity) {
        if ((arity == 2)) {
            return true;
        }
        return false;
    }
}

/// <summary>
/// Builds the per-card move function for one area update and runs it over the area's cards through
/// update-indexed-area-cards.
/// </summary>
public class CardInteractHandler : AFunction {
    
    /// <summary>
    /// Keyword: :card-area-type/hand
    /// </summary>
    internal static Keyword CardAreaTypeHand;
    
    /// <summary>
    /// Keyword: :event-id
    /// </summary>
    internal static Keyword EventIdKey;

    /// <summary>
    /// Keyword: :start-line
    /// </summary>
    internal static Keyword StartLineKey;

    /// <summary>
    /// Keyword: :interact-type
    /// </summary>
    internal static Keyword InteractTypeKey;

    /// <summary>
    /// Keyword: :source-span
    /// </summary>
    internal static Keyword SourceSpanKey;

    /// <summary>
    /// Keyword: :hold?
    /// </summary>
    internal static Keyword HoldKey;

    /// <summary>
    /// Keyword: :start-at-game
    /// </summary>
    internal static Keyword StartAtGameKey;

    /// <summary>
    /// Keyword: :card-area-type/pre-out
    /// </summary>
    internal static Keyword CardAreaTypePreOut;

    /// <summary>
    /// Keyword: :dragging-offset
    /// </summary>
    internal static Keyword DraggingOffsetKey;

    /// <summary>
    /// Keyword: :end-column
    /// </summary>
    internal static Keyword EndColumnKey;

    /// <summary>
    /// Keyword: :move
    /// </summary>
    internal static Keyword MoveKey;

    /// <summary>
    /// Keyword: :duration
    /// </summary>
    internal static Keyword DurationKey;

    /// <summary>
    /// Keyword: :area-id
    /// </summary>
    internal static Keyword AreaIdKey;

    /// <summary>
    /// Keyword: :event-id/new-card-interact
    /// </summary>
    internal static Keyword NewCardInteractEvent;

    /// <summary>
    /// Keyword: :column
    /// </summary>
    internal static Keyword ColumnKey;

    /// <summary>
    /// Keyword: :card
    /// </summary>
    internal static Keyword CardKey;

    /// <summary>
    /// Keyword: :f-game-time
    /// </summary>
    internal static Keyword FGameTimeKey;

    /// <summary>
    /// Keyword: :instant-move?
    /// </summary>
    internal static Keyword InstantMoveKey;

    /// <summary>
    /// Keyword: :line
    /// </summary>
    internal static Keyword LineKey;

    /// <summary>
    /// Keyword: :id
    /// </summary>
    internal static Keyword IdKey;

    /// <summary>
    /// Keyword: :design/card-entity
    /// </summary>
    internal static Keyword CardEntityKey;

    /// <summary>
    /// Keyword: :end-line
    /// </summary>
    internal static Keyword EndLineKey;

    /// <summary>
    /// Keyword: :start-column
    /// </summary>
    internal static Keyword StartColumnKey;

    /// <summary>
    /// Keyword: :position
    /// </summary>
    internal static Keyword PositionKey;

    /// <summary>
    /// Keyword: :card-area-type/deal-hand
    /// </summary>
    internal static Keyword CardAreaTypeDealHand;

    /// <summary>
    /// Keyword: :card-area-type/out
    /// </summary>
    internal static Keyword CardAreaTypeOut;

    /// <summary>
    /// Var: #&apos;clojure.core/nth
    /// </summary>
    internal static Var NthVar;

    /// <summary>
    /// Var: #&apos;nornerio.integrated-client.design.game.card.card-area.move-anim/select-interact-types
    /// </summary>
    internal static Var SelectInteractTypesVar;

    /// <summary>
    /// Var: #&apos;clojure.core/first
    /// </summary>
    internal static Var FirstVar;

    /// <summary>
    /// Var: #&apos;clojure.core/merge
    /// </summary>
    internal static Var MergeVar;

    /// <summary>
    /// Var: #&apos;nornerio.integrated-client.design.game.card.card-area.move-anim/simple-moves
    /// </summary>
    internal static Var SimpleMovesVar;

    /// <summary>
    /// Var: #&apos;clojure.core/not
    /// </summary>
    internal static Var NotVar;

    /// <summary>
    /// Var: #&apos;clojure.core/assoc
    /// </summary>
    internal static Var AssocVar;

    /// <summary>
    /// Var: #&apos;clojure.core/seq
    /// </summary>
    internal static Var SeqVar;

    /// <summary>
    /// Var: #&apos;nornerio.integrated-client.design.game.card.card-area.move-anim/select-duration
    /// </summary>
    internal static Var SelectDurationVar;

    /// <summary>
    /// Var: #&apos;clojure.core/+
    /// </summary>
    internal static Var AddVar;

    /// <summary>
    /// Var: #&apos;clojure.core/=
    /// </summary>
    internal static Var EqualsVar;

    /// <summary>
    /// Var: #&apos;clojure.core/get-in
    /// </summary>
    internal static Var GetInVar;

    /// <summary>
    /// Var: #&apos;clojure.core/seq?
    /// </summary>
    internal static Var SeqPredicateVar;

    /// <summary>
    /// Var: #&apos;clojure.core/not=
    /// </summary>
    internal static Var NotEqualsVar;

    /// <summary>
    /// Var: #&apos;clojure.core/*
    /// </summary>
    internal static Var MultiplyVar;

    /// <summary>
    /// Var: #&apos;nornerio.integrated-client.design.game.card.card-area.utils/update-indexed-area-cards
    /// </summary>
    internal static Var UpdateIndexedAreaCardsVar;
    
    /// <summary>
    /// The line, column and source-span keywords only serve the metadata attached to the closure at
    /// the end of invoke.
    /// </summary>
    static CardInteractHandler() {
        CardAreaTypeHand = Keyword.intern("card-area-type", "hand");
        EventIdKey = Keyword.intern(null, "event-id");
        StartLineKey = Keyword.intern(null, "start-line");
        InteractTypeKey = Keyword.intern(null, "interact-type");
        SourceSpanKey = Keyword.intern(null, "source-span");
        HoldKey = Keyword.intern(null, "hold?");
        StartAtGameKey = Keyword.intern(null, "start-at-game");
        CardAreaTypePreOut = Keyword.intern("card-area-type", "pre-out");
        DraggingOffsetKey = Keyword.intern(null, "dragging-offset");
        EndColumnKey = Keyword.intern(null, "end-column");
        MoveKey = Keyword.intern(null, "move");
        DurationKey = Keyword.intern(null, "duration");
        AreaIdKey = Keyword.intern(null, "area-id");
        NewCardInteractEvent = Keyword.intern("event-id", "new-card-interact");
        ColumnKey = Keyword.intern(null, "column");
        CardKey = Keyword.intern(null, "card");
        FGameTimeKey = Keyword.intern(null, "f-game-time");
        InstantMoveKey = Keyword.intern(null, "instant-move?");
        LineKey = Keyword.intern(null, "line");
        IdKey = Keyword.intern(null, "id");
        CardEntityKey = Keyword.intern("design", "card-entity");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        PositionKey = Keyword.intern(null, "position");
        CardAreaTypeDealHand = Keyword.intern("card-area-type", "deal-hand");
        CardAreaTypeOut = Keyword.intern("card-area-type", "out");
        NthVar = RT.var("clojure.core", "nth");
        SelectInteractTypesVar = RT.var("nornerio.integrated-client.design.game.card.card-area.move-anim", "select-interact-types");
        FirstVar = RT.var("clojure.core", "first");
        MergeVar = RT.var("clojure.core", "merge");
        SimpleMovesVar = RT.var("nornerio.integrated-client.design.game.card.card-area.move-anim", "simple-moves");
        NotVar = RT.var("clojure.core", "not");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        SelectDurationVar = RT.var("nornerio.integrated-client.design.game.card.card-area.move-anim", "select-duration");
        AddVar = RT.var("clojure.core", "+");
        EqualsVar = RT.var("clojure.core", "=");
        GetInVar = RT.var("clojure.core", "get-in");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        NotEqualsVar = RT.var("clojure.core", "not=");
        MultiplyVar = RT.var("clojure.core", "*");
        UpdateIndexedAreaCardsVar = RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "update-indexed-area-cards");
    }
    
    public CardInteractHandler() {
    }

    /// <summary>
    /// Reads everything the closure needs up front: state supplies the card entities and the time
    /// function, the event supplies the interact type and instant-move flag, and the area supplies
    /// its id.
    /// </summary>
    public override object invoke(object state, object @event, object area) {
        object stateArg = state;
        // Keyword-argument seqs are turned into hash maps so RT.get can read them, while maps and
        // other values pass through; for example, a seq (:design/card-entity m :f-game-time f)
        // becomes a map with those two keys.
        object stateIsSeq = ((IFn) SeqPredicateVar.getRawRoot()).invoke(stateArg);
        object stateMap = ((stateIsSeq is bool ? (bool) stateIsSeq : stateIsSeq != null) ? PersistentHashMap.create(((ISeq) ((IFn) SeqVar.getRawRoot()).invoke(((ISeq) stateArg)))) : stateArg);
        object cardEntity = RT.get(stateMap, CardEntityKey);
        object gameTime = RT.get(stateMap, FGameTimeKey);
        object areaArg = area;
        object areaIsSeq = ((IFn) SeqPredicateVar.getRawRoot()).invoke(areaArg);
        // The same normalisation is applied to area; the resulting map is both the source of
        // :area-id and the target handed to update-indexed-area-cards.
        object areaMap = ((areaIsSeq is bool ? (bool) areaIsSeq : areaIsSeq != null) ? PersistentHashMap.create(((ISeq) ((IFn) SeqVar.getRawRoot()).invoke(((ISeq) areaArg)))) : areaArg);
        object areaValue = areaMap;
        object areaId = RT.get(areaMap, AreaIdKey);
        // The time function is called exactly once here; a state without :f-game-time gives null,
        // and invoking it throws.
        object now = ((IFn) gameTime).invoke();
        // Shared by every card that gets a plain arrival move or a selection move in this update.
        APersistentMap startState = ((APersistentMap) RT.mapUniqueKeys(StartAtGameKey, now));
        object isNewCardInteract = ((IFn) EqualsVar.getRawRoot()).invoke(NewCardInteractEvent, EventIdKey.invoke(@event));
        object isNewCardInteractValue = isNewCardInteract;
        // For any other event, the interact type is the false result of =, which the closure
        // treats as no selection.
        object interactType = ((isNewCardInteract is bool ? (bool)isNewCardInteractValue : isNewCardInteractValue != null) ? ((IFn) SelectInteractTypesVar.getRawRoot()).invoke(InteractTypeKey.invoke(@event)) : isNewCardInteract);
        object instantMove = InstantMoveKey.invoke(@event);
        object areaIdValue = areaId;
        // nth with a null default yields null for an area id that is null or too short, instead of
        // throwing.
        object areaStart = ((IFn) NthVar.getRawRoot()).invoke(areaIdValue, 0L, null);
        object areaEnd = ((IFn) NthVar.getRawRoot()).invoke(areaIdValue, 1L, null);
        IFn updateAreaCards = ((IFn) UpdateIndexedAreaCardsVar.getRawRoot());
        object areaTarget = areaValue;
        // The fields must all be filled before the closure is passed on, since its invoke reads
        // them for every card.
        MoveAnimClosure closure = new MoveAnimClosure();
        closure.CardEntity = cardEntity;
        closure.InstantMove = instantMove;
        closure.AreaId = areaId;
        closure.AreaStart = areaStart;
        closure.InteractType = interactType;
        closure.StartState = startState;
        closure.now = now;
        closure.AreaEnd = areaEnd;
        // The closure is passed with source-position metadata attached; the handler returns
        // whatever update-indexed-area-cards returns for the area and that closure.
        return updateAreaCards.invoke(areaTarget, ((IObj) closure).withMeta(((IPersistentMap) RT.mapUniqueKeys(LineKey, 41, ColumnKey, 8, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 41, StartColumnKey, 8, EndLineKey, 62, EndColumnKey, 48)))));
    }
    
    /// <summary>
    /// Only the three-argument form (state, event, area) is implemented.
    /// </summary>
    public override bool HasArity(int arity) {
        if ((arity == 3)) {
            return true;
        }
        return false;
    }
}
