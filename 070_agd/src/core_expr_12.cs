/*
 * Defines nornerio.gd.core/turn-last-play, which returns the latest action in a turn that laid at
 * least one card. eval binds a TurnLastPlayFunction to the var with arglists [on-turn] and a doc
 * string. TurnLastPlayFunction filters the turn's actions with a PlayCardsOfAction predicate and
 * takes the last one that survives. The predicate accepts an action only when its :act is :play
 * and its :cards collection is non-empty, so actions with any other :act and plays with no cards
 * are skipped.
 */
namespace nornerio.gd
{
    public static class core_expr_12
    {
        public static void eval()
        {
            var __cljs__var___cljs__vars__nornerio__gd__core_turn_last_play = clojure.lang.RT.var("nornerio.gd.core","turn-last-play");
            __cljs__var___cljs__vars__nornerio__gd__core_turn_last_play.bindRoot(new TurnLastPlayFunction());
            __cljs__var___cljs__vars__nornerio__gd__core_turn_last_play.setMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((global::System.String)null,"arglists"),clojure.lang.PersistentList.create((global::System.Collections.IList)new global::System.Object[] {((clojure.lang.APersistentVector)clojure.lang.RT.vector(new global::System.Object[] {clojure.lang.Symbol.intern((global::System.String)null,"on-turn")}))}),clojure.lang.Keyword.intern((global::System.String)null,"doc"),"一圈里最近的一次打出牌，不包括pass",clojure.lang.Keyword.intern((global::System.String)null,"source-span"),((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((global::System.String)null,"start-line"),(object)84,clojure.lang.Keyword.intern((global::System.String)null,"start-column"),(object)2,clojure.lang.Keyword.intern((global::System.String)null,"end-line"),(object)88,clojure.lang.Keyword.intern((global::System.String)null,"end-column"),(object)13})),clojure.lang.Keyword.intern((global::System.String)null,"column"),(object)2,clojure.lang.Keyword.intern((global::System.String)null,"line"),(object)84,clojure.lang.Keyword.intern((global::System.String)null,"file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc"}))
            );
        }
    }
}

public class PlayCardsOfAction : clojure.lang.AFunction
   {
    private static clojure.lang.Keyword actKey = clojure.lang.Keyword.intern((global::System.String)null,"act");
    private static clojure.lang.Keyword cardsKey = clojure.lang.Keyword.intern((global::System.String)null,"cards");
    private static clojure.lang.Keyword playKey = clojure.lang.Keyword.intern((global::System.String)null,"play");
    private static clojure.lang.Var notEmptyVar = clojure.lang.RT.var("clojure.core","not-empty");
    private static clojure.lang.Var seqVar = clojure.lang.RT.var("clojure.core","seq");
    private static clojure.lang.Var equalsVar = clojure.lang.RT.var("clojure.core","=");
    private static clojure.lang.Var isSeqVar = clojure.lang.RT.var("clojure.core","seq?");
   
   public PlayCardsOfAction()
      {
      }
public override object invoke(object action)
	{
	object entry = action;
	object isSeq = ((clojure.lang.IFn)PlayCardsOfAction.isSeqVar.getRawRoot()).invoke(entry);
	// An action given as a seq is read as alternating keys and values and turned into a hash map,
	// so (:act :play :cards [c]) and {:act :play :cards [c]} are handled alike; any other value is
	// used directly as the map for the lookups below.
	object actionMap = clojure.lang.RT.booleanCast(isSeq) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)PlayCardsOfAction.seqVar.getRawRoot()).invoke((clojure.lang.ISeq)entry)) : entry;
	object act = clojure.lang.RT.get(actionMap,PlayCardsOfAction.actKey);
	object cards = clojure.lang.RT.get(actionMap,PlayCardsOfAction.cardsKey);
	// Equality against the :play keyword; an action with no :act gives false here.
	object isPlay = ((clojure.lang.IFn)PlayCardsOfAction.equalsVar.getRawRoot()).invoke(PlayCardsOfAction.playKey,act);
	// For a play, not-empty returns the cards themselves, or nil when they are empty, so {:act
	// :play :cards []} is rejected. For any other act the false from the comparison is returned,
	// and filter treats both nil and false as a rejection.
	return clojure.lang.RT.booleanCast(isPlay) ? ((clojure.lang.IFn)PlayCardsOfAction.notEmptyVar.getRawRoot()).invoke(cards) : isPlay;}

   public override bool HasArity(int n)
      {
    if (n == 1) {return true;}
    return false;
}
   }

public class TurnLastPlayFunction : clojure.lang.AFunction
   {
    /// <summary>
    /// These keys are used only to build the source-location metadata attached to the predicate.
    /// </summary>
    private static clojure.lang.Keyword startLineKey = clojure.lang.Keyword.intern((global::System.String)null,"start-line");
    private static clojure.lang.Keyword sourceSpanKey = clojure.lang.Keyword.intern((global::System.String)null,"source-span");
    private static clojure.lang.Keyword endColumnKey = clojure.lang.Keyword.intern((global::System.String)null,"end-column");
    private static clojure.lang.Keyword actKey = clojure.lang.Keyword.intern((global::System.String)null,"act");
    private static clojure.lang.Keyword columnKey = clojure.lang.Keyword.intern((global::System.String)null,"column");
    private static clojure.lang.Keyword lineKey = clojure.lang.Keyword.intern((global::System.String)null,"line");
    private static clojure.lang.Keyword cardsKey = clojure.lang.Keyword.intern((global::System.String)null,"cards");
    private static clojure.lang.Keyword endLineKey = clojure.lang.Keyword.intern((global::System.String)null,"end-line");
    private static clojure.lang.Keyword startColumnKey = clojure.lang.Keyword.intern((global::System.String)null,"start-column");
    private static clojure.lang.Keyword playKey = clojure.lang.Keyword.intern((global::System.String)null,"play");
    private static clojure.lang.Var notEmptyVar = clojure.lang.RT.var("clojure.core","not-empty");
    private static clojure.lang.Var lastVar = clojure.lang.RT.var("clojure.core","last");
    private static clojure.lang.Var seqVar = clojure.lang.RT.var("clojure.core","seq");
    private static clojure.lang.Var filterVar = clojure.lang.RT.var("clojure.core","filter");
    private static clojure.lang.Var equalsVar = clojure.lang.RT.var("clojure.core","=");
    private static clojure.lang.Var isSeqVar = clojure.lang.RT.var("clojure.core","seq?");
   
   public TurnLastPlayFunction()
      {
      }
public override object invoke(object on_turn)
	{
	// A fresh predicate is created on every call; its metadata carries only a source location and
	// does not change what it accepts.
	object playFilter = ((clojure.lang.IObj)(new PlayCardsOfAction())).withMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {TurnLastPlayFunction.lineKey,(object)87,TurnLastPlayFunction.columnKey,(object)16,TurnLastPlayFunction.sourceSpanKey,((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {TurnLastPlayFunction.startLineKey,(object)87,TurnLastPlayFunction.startColumnKey,(object)16,TurnLastPlayFunction.endLineKey,(object)87,TurnLastPlayFunction.endColumnKey,(object)79}))})));
	// last walks the whole filtered sequence, so the latest matching action is returned. For the
	// turn [{:act :play :cards [x]} {:act :pass} {:act :play :cards []}] it is the first entry.
	// With no match, or an empty or nil turn, the result is nil.
	return ((clojure.lang.IFn)TurnLastPlayFunction.lastVar.getRawRoot()).invoke(((clojure.lang.IFn)TurnLastPlayFunction.filterVar.getRawRoot()).invoke(playFilter,on_turn));}

   public override bool HasArity(int n)
      {
    if (n == 1) {return true;}
    return false;
}
   }
