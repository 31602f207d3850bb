/*
 * Registers a :declare-result method on the game-perform multimethod move-timeline, and defines
 * the function that method runs. The function turns a design and a move event into a timeline map
 * with a duration of 3000 and one trigger. The trigger's hyperlinks are, in order: the entries of
 * clear-status-view-on-sub-game-result, then balance-status-hyperlink, a db write of the move, a
 * result bridge view, and the caller's hyperlink. The result view's summary comes from a function
 * stored in the design, called with the event's :state. The eval method must run after
 * move-timeline holds a MultiFn, because it casts that var's root to one.
 */
using clojure.lang;
#pragma warning disable 1591

namespace nornerio.integrated_client.design.game
{
    public static class game_perform_expr_26
    {
        /// <summary>
        /// The method is registered under the plain keyword :declare-result. MultiFn.addMethod
        /// replaces any method already held for that dispatch value.
        /// </summary>
        public static void eval()
        {
        {
                ((MultiFn)RT.var("nornerio.integrated-client.design.game.game-perform", "move-timeline").getRawRoot()).addMethod(Keyword.intern(null, "declare-result"),new DeclareResultTimeline());
            }
        }
    }
}

/// <summary>
/// The keywords and vars are resolved once, in the static constructor. Each call then reads the
/// vars' current values, so later rebindings of those vars are seen.
/// </summary>
public class DeclareResultTimeline : AFunction
{
    internal static Keyword BridgeViewIdKey;
    internal static Keyword BridgeViewTypeValue;
    internal static Keyword HyperlinkTypeKey;
    internal static Keyword GameInfluenceMoveKey;
    internal static Keyword DeclareResultKey;
    internal static Keyword SubGameSummaryKey;
    internal static Keyword MoveKey;
    internal static Keyword DbHyperlinkTypeKey;
    internal static Keyword DurationKey;
    internal static Keyword StateKey;
    internal static Keyword TriggersKey;
    internal static Keyword DbAssocInKey;
    internal static Keyword SummaryKey;
    internal static Keyword HyperlinksKey;
    internal static Keyword DbTxKey;
    internal static Keyword Game3dTextResultKey;
    internal static Var IntoVar;
    internal static Var BalanceStatusHyperlinkVar;
    internal static Var ClearStatusViewVar;
    internal static Var SeqVar;
    internal static Var SeqPredicateVar;

    static DeclareResultTimeline()
    {
    BridgeViewIdKey =  Keyword.intern(null, "bridge-view-id");
    BridgeViewTypeValue =  Keyword.intern("hyperlink.type", "bridge-view");
    HyperlinkTypeKey =  Keyword.intern("hyperlink", "type");
    GameInfluenceMoveKey =  Keyword.intern(null, "game-influence-move");
    DeclareResultKey =  Keyword.intern(null, "declare-result");
    SubGameSummaryKey =  Keyword.intern("design", "f-sub-game-summary");
    MoveKey =  Keyword.intern(null, "move");
    DbHyperlinkTypeKey =  Keyword.intern("hyperlink.type", "db");
    DurationKey =  Keyword.intern(null, "duration");
    StateKey =  Keyword.intern(null, "state");
    TriggersKey =  Keyword.intern(null, "triggers");
    DbAssocInKey =  Keyword.intern("db", "assoc-in");
    SummaryKey =  Keyword.intern(null, "summary");
    HyperlinksKey =  Keyword.intern(null, "hyperlinks");
    DbTxKey =  Keyword.intern(null, "db-tx");
    Game3dTextResultKey =  Keyword.intern("bridge-view-id", "game-3d-text-result");
    IntoVar = RT.var("clojure.core", "into");
    BalanceStatusHyperlinkVar = RT.var("nornerio.integrated-client.design.game.game-perform", "balance-status-hyperlink");
    ClearStatusViewVar = RT.var("nornerio.integrated-client.design.game.game-perform", "clear-status-view-on-sub-game-result");
    SeqVar = RT.var("clojure.core", "seq");
    SeqPredicateVar = RT.var("clojure.core", "seq?");
    }

    public DeclareResultTimeline()
    {
    }

    public override APersistentMap invokeTyped(object design, object moveEvent, object hyperlink)
    {
        // Both design and moveEvent may arrive as a seq of alternating keys and values. seq?
        // detects that case and the seq is rebuilt into a hash map; any other value, a map or nil,
        // is used as is, and RT.get on nil gives nil.
        object
        designIsSeq =
         ((IFn)SeqPredicateVar.getRawRoot()).invoke(design);
        object
        designMap =
         RT.boolCast(designIsSeq) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)design)) : design;
        // The design must hold a callable under :design/f-sub-game-summary. If the key is missing,
        // summaryFunction is null and the invoke that computes summary throws.
        object
        summaryFunction =
         RT.get(designMap, SubGameSummaryKey);
        object
        eventIsSeq =
         ((IFn)SeqPredicateVar.getRawRoot()).invoke(moveEvent);
        object
        eventMap =
         RT.boolCast(eventIsSeq) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)moveEvent)) : moveEvent;
        object
        state =
         RT.get(eventMap, StateKey);
        object
        move =
         RT.get(eventMap, MoveKey);
        // The summary is computed from the event's :state only; the move is not passed to it.
        object
        summary =
         ((IFn)summaryFunction).invoke(state);
        // A db hyperlink whose transaction is a single assoc-in that stores the whole move at
        // [:game-influence-move :declare-result].
        object
        dbHyperlink =
         RT.mapUniqueKeys(HyperlinkTypeKey, DbHyperlinkTypeKey, DbTxKey, RT.vector(RT.vector(DbAssocInKey, RT.vector(GameInfluenceMoveKey, DeclareResultKey), move)));
        // This bridge view targets game-3d-text-result and carries the computed summary.
        object
        resultHyperlink =
         RT.mapUniqueKeys(HyperlinkTypeKey, BridgeViewTypeValue, BridgeViewIdKey, Game3dTextResultKey, SummaryKey, summary);
        // into starts from clear-status-view-on-sub-game-result, read with deref so a thread
        // binding would apply, unlike the getRawRoot reads. It then appends four items, so the
        // caller's hyperlink always comes last. A nil hyperlink is appended as nil.
        object
        hyperlinks =
         ((IFn)IntoVar.getRawRoot()).invoke(ClearStatusViewVar.deref(), RT.vector(BalanceStatusHyperlinkVar.getRawRoot(), dbHyperlink, resultHyperlink, hyperlink));
        object
        triggers =
         RT.vector(RT.mapUniqueKeys(HyperlinksKey, hyperlinks));
        // One trigger with no :start-offset, so every hyperlink belongs to the start of the 3000
        // duration.
        return (APersistentMap)RT.mapUniqueKeys(DurationKey, 3000L, TriggersKey, triggers);
    }

    public override object invoke(object design, object moveEvent, object hyperlink)
    {
        return invokeTyped(design, moveEvent, hyperlink);
    }

    /// <summary>
    /// Only arity 3 is accepted, matching the single invoke overload.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 3)
         {
            return false;
         }

    return true;
    }
}
