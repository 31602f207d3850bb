/*
 * Registers a handler for the :show-hand-cards dispatch value of the move-timeline multimethod.
 * The handler turns a move event into a timeline step. ShowHandCardsTimeline reads the event's
 * :move and :in-game-history? entries. It builds a db hyperlink that assoc-ins the move under
 * [:game-influence-move :show-hand-cards (:pos move)] and clears :look-partner-cards. It returns
 * {:duration d, :triggers [{:hyperlinks [...]}]}, with that db hyperlink listed before the
 * caller's hyperlink and the show-look-partner-ui root.
 */
using clojure.lang;
#pragma warning disable 1591

namespace nornerio.integrated_client.design.game
{
    public static class game_perform_expr_23
    {
        /// <summary>
        /// addMethod replaces any method already registered for :show-hand-cards, so running eval
        /// again only swaps in a fresh instance.
        /// </summary>
        public static void eval()
        {
        {
                ((MultiFn)RT.var("nornerio.integrated-client.design.game.game-perform", "move-timeline").getRawRoot()).addMethod(Keyword.intern(null, "show-hand-cards"),new ShowHandCardsTimeline());
            }
        }
    }
}

public class ShowHandCardsTimeline : AFunction
{
    internal static Keyword HyperlinkTypeKey;
    internal static Keyword InGameHistoryKey;
    internal static Keyword GameInfluenceMoveKey;
    internal static Keyword ShowHandCardsKey;
    internal static Keyword MoveKey;
    internal static Keyword PosKey;
    internal static Keyword DbHyperlinkTypeKey;
    internal static Keyword DurationKey;
    internal static Keyword TriggersKey;
    internal static Keyword DbAssocInKey;
    internal static Keyword HyperlinksKey;
    internal static Keyword DbTxKey;
    internal static Keyword LookPartnerCardsKey;
    internal static Var ShowLookPartnerUiVar;
    internal static Var SeqVar;
    internal static Var SeqPredicateVar;

    static ShowHandCardsTimeline()
    {
    HyperlinkTypeKey =  Keyword.intern("hyperlink", "type");
    InGameHistoryKey =  Keyword.intern(null, "in-game-history?");
    GameInfluenceMoveKey =  Keyword.intern(null, "game-influence-move");
    ShowHandCardsKey =  Keyword.intern(null, "show-hand-cards");
    MoveKey =  Keyword.intern(null, "move");
    PosKey =  Keyword.intern(null, "pos");
    DbHyperlinkTypeKey =  Keyword.intern("hyperlink.type", "db");
    DurationKey =  Keyword.intern(null, "duration");
    TriggersKey =  Keyword.intern(null, "triggers");
    DbAssocInKey =  Keyword.intern("db", "assoc-in");
    HyperlinksKey =  Keyword.intern(null, "hyperlinks");
    DbTxKey =  Keyword.intern(null, "db-tx");
    LookPartnerCardsKey =  Keyword.intern(null, "look-partner-cards");
    ShowLookPartnerUiVar = RT.var("nornerio.integrated-client.design.game.game-perform", "show-look-partner-ui");
    SeqVar = RT.var("clojure.core", "seq");
    SeqPredicateVar = RT.var("clojure.core", "seq?");
    }

    public ShowHandCardsTimeline()
    {
    }

    public override APersistentMap invokeTyped(object design, object moveEvent, object hyperlink)
    {
        object
        isSeq =
         ((IFn)SeqPredicateVar.getRawRoot()).invoke(moveEvent);
        // An event given as a seq of alternating keys and values is turned into a hash map, so the
        // keyword lookups below work on either form.
        object
        eventMap =
         RT.boolCast(isSeq) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)moveEvent)) : moveEvent;
        object move = RT.get(eventMap, MoveKey);
        object inGameHistory = RT.get(eventMap, InGameHistoryKey);
        // (:pos move) is a keyword call, so a nil move or a move without :pos gives nil as the
        // last path element rather than throwing. Example: {:move {:pos 2}} writes the move at
        // [:game-influence-move :show-hand-cards 2]. The second step then sets look-partner-cards
        // to nil.
        APersistentMap
        dbHyperlink =
         (APersistentMap)RT.mapUniqueKeys(
         HyperlinkTypeKey, DbHyperlinkTypeKey, DbTxKey, RT.vector(RT.vector(DbAssocInKey, RT.vector(GameInfluenceMoveKey, ShowHandCardsKey, ((IFn)PosKey).invoke(move)), move), RT.vector(DbAssocInKey, RT.vector(GameInfluenceMoveKey, LookPartnerCardsKey), null)));
        // Any truthy :in-game-history? gives 0, and nil or false gives 500, both as longs.
        object
        duration =
         RT.boolCast(inGameHistory) ? 0L : 500L;
        // The db update comes first in the vector. show-look-partner-ui's root is read on every
        // call, so rebinding that var takes effect without registering the method again.
        object
        hyperlinks =
         RT.vector(dbHyperlink, hyperlink, ShowLookPartnerUiVar.getRawRoot());
        object
        triggers =
         RT.vector(RT.mapUniqueKeys(HyperlinksKey, hyperlinks));
        return
         (APersistentMap)RT.mapUniqueKeys(DurationKey, duration, TriggersKey, triggers);
    }

    public override object invoke(object design, object moveEvent, object hyperlink)
    {
        return invokeTyped(design, moveEvent, hyperlink);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 3)
         {
            return false;
         }

    return true;
    }
}
