/*
 * Defines nornerio.gd.core/play-turn-win?, a boolean test over the players and the actions of a
 * turn. It counts the players whose :finish? is falsy, keeps the turn's :play actions in order,
 * finds the position of the last one that carried cards, and counts how many card-less plays
 * follow it at the end. The test passes when that trailing count equals the number of unfinished
 * players other than the one who last laid cards. The small predicate classes each perform one of
 * these steps and hold no state.
 */
namespace nornerio.gd
{
    public static class core_expr_13
    {
        public static void eval()
        {
            var __cljs__var___cljs__vars__nornerio__gd__core_play_turn_win_QMARK__ = clojure.lang.RT.var("nornerio.gd.core","play-turn-win?");
            __cljs__var___cljs__vars__nornerio__gd__core_play_turn_win_QMARK__.bindRoot(new PlayTurnWinFunction());
            __cljs__var___cljs__vars__nornerio__gd__core_play_turn_win_QMARK__.setMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((global::System.String)null,"arglists"),clojure.lang.PersistentList.create((global::System.Collections.IList)new global::System.Object[] {((clojure.lang.APersistentVector)clojure.lang.RT.vector(new global::System.Object[] {clojure.lang.Symbol.intern((global::System.String)null,"players"),clojure.lang.Symbol.intern((global::System.String)null,"on-turn")}))}),clojure.lang.Keyword.intern((global::System.String)null,"doc"),"是否一圈出牌决出了胜负",clojure.lang.Keyword.intern((global::System.String)null,"source-span"),((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((global::System.String)null,"start-line"),(object)90,clojure.lang.Keyword.intern((global::System.String)null,"start-column"),(object)2,clojure.lang.Keyword.intern((global::System.String)null,"end-line"),(object)100,clojure.lang.Keyword.intern((global::System.String)null,"end-column"),(object)47})),clojure.lang.Keyword.intern((global::System.String)null,"column"),(object)2,clojure.lang.Keyword.intern((global::System.String)null,"line"),(object)90,clojure.lang.Keyword.intern((global::System.String)null,"file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc"}))
            );
        }
    }
}

public class PlayTurnWinFunction : clojure.lang.AFunction, global::Magic.Function<bool, object, object>
   {
    private static clojure.lang.Keyword posKey = clojure.lang.Keyword.intern((global::System.String)null,"pos");
    private static clojure.lang.Keyword actKey = clojure.lang.Keyword.intern((global::System.String)null,"act");
    private static clojure.lang.Keyword cardsKey = clojure.lang.Keyword.intern((global::System.String)null,"cards");
    private static clojure.lang.Keyword finishedKey = clojure.lang.Keyword.intern((global::System.String)null,"finish?");
    private static clojure.lang.Keyword playKey = clojure.lang.Keyword.intern((global::System.String)null,"play");
    private static clojure.lang.Var nthVar = clojure.lang.RT.var("clojure.core","nth");
    private static clojure.lang.Var notVar = clojure.lang.RT.var("clojure.core","not");
    private static clojure.lang.Var lastVar = clojure.lang.RT.var("clojure.core","last");
    private static clojure.lang.Var takeWhileVar = clojure.lang.RT.var("clojure.core","take-while");
    private static clojure.lang.Var seqVar = clojure.lang.RT.var("clojure.core","seq");
    private static clojure.lang.Var reverseVar = clojure.lang.RT.var("clojure.core","reverse");
    private static clojure.lang.Var filterVar = clojure.lang.RT.var("clojure.core","filter");
    private static clojure.lang.Var countVar = clojure.lang.RT.var("clojure.core","count");
    private static clojure.lang.Var filterVectorVar = clojure.lang.RT.var("clojure.core","filterv");
    private static clojure.lang.Var equalsVar = clojure.lang.RT.var("clojure.core","=");
    private static clojure.lang.Var decVar = clojure.lang.RT.var("clojure.core","dec");
    private static clojure.lang.Var isEmptyVar = clojure.lang.RT.var("clojure.core","empty?");
   
   public PlayTurnWinFunction()
      {
      }
public bool invokeTyped(object players, object on_turn)
	{
	// RT.count realizes the lazy filter; nil or empty players gives 0.
	int play_count = clojure.lang.RT.count(((clojure.lang.IFn)PlayTurnWinFunction.filterVar.getRawRoot()).invoke((new NotFinishedPredicate()),players));
	// filterv builds a vector that is reused for both the search and the reverse below. Plays with
	// empty :cards are kept here, since they form the trailing run.
	object round_last = ((clojure.lang.IFn)PlayTurnWinFunction.filterVectorVar.getRawRoot()).invoke((new PlayActionMatcher()),on_turn);
	// CardsSeqOf keeps only plays that carry cards, and :pos of the last such play is an index
	// into players. With no such play, last gives nil and :pos of nil is nil.
	object last_pos = ((clojure.lang.IFn)PlayTurnWinFunction.posKey).invoke(((clojure.lang.IFn)PlayTurnWinFunction.lastVar.getRawRoot()).invoke(((clojure.lang.IFn)PlayTurnWinFunction.filterVar.getRawRoot()).invoke((new CardsSeqOf()),round_last)));
	// nth is skipped for a nil position; a position outside players makes nth throw.
	object last_finish = clojure.lang.Util.identical(last_pos,null) ? null : ((clojure.lang.IFn)PlayTurnWinFunction.nthVar.getRawRoot()).invoke(players,last_pos);
	object last_is_finish = clojure.lang.Util.identical(last_finish,null) ? null : ((clojure.lang.IFn)PlayTurnWinFunction.finishedKey).invoke(last_finish);
	// Reversing the plays and taking while :cards is empty counts the trailing run of empty plays.
	// For plays [p0 with cards, p1 empty, p2 empty, p3 empty], round_play is 3.
	int round_play = clojure.lang.RT.count(((clojure.lang.IFn)PlayTurnWinFunction.takeWhileVar.getRawRoot()).invoke((new NoCardsPredicate()),((clojure.lang.IFn)PlayTurnWinFunction.reverseVar.getRawRoot()).invoke(round_last)));
	// Continuing the example with 4 unfinished players, 3 equals 4 - 1, so the test passes. If p0
	// has finished, play_count is 3 and the trailing run must also be 3. With no play carrying
	// cards, last_is_finish is nil, so the test needs play_count - 1 empty plays; for example, it
	// is true for a single unfinished player and a turn with no plays.
	return clojure.lang.RT.booleanCast(last_is_finish) ? round_play == play_count : round_play == play_count - 1;}
	public override object invoke(object players, object on_turn)
	{
	// Boxes the bool into shared True/False constants for callers on the untyped IFn path.
	return invokeTyped(players,on_turn) ? (object)global::Magic.Constants.True : (object)global::Magic.Constants.False;}

   public override bool HasArity(int n)
      {
    if (n == 2) {return true;}
    return false;
}
   }

public class NoCardsPredicate : clojure.lang.AFunction
   {
    private static clojure.lang.Keyword cardsKey = clojure.lang.Keyword.intern((global::System.String)null,"cards");
    private static clojure.lang.Var isEmptyVar = clojure.lang.RT.var("clojure.core","empty?");
   
   public NoCardsPredicate()
      {
      }
   /// <summary>
   /// empty? is true both for a missing :cards (nil) and for an empty collection.
   /// </summary>
   public override object invoke(object action)
      {return ((clojure.lang.IFn)NoCardsPredicate.isEmptyVar.getRawRoot()).invoke(((clojure.lang.IFn)NoCardsPredicate.cardsKey).invoke(action));}

   public override bool HasArity(int n)
      {
    if (n == 1) {return true;}
    return false;
}
   }

public class NotFinishedPredicate : clojure.lang.AFunction, global::Magic.Function<bool, object>
   {
    private static clojure.lang.Keyword finishedKey = clojure.lang.Keyword.intern((global::System.String)null,"finish?");
    private static clojure.lang.Var notVar = clojure.lang.RT.var("clojure.core","not");
   
   public NotFinishedPredicate()
      {
      }
public bool invokeTyped(object player)
	{
	// A missing :finish? counts as not finished, because nil casts to false.
	object finished = ((clojure.lang.IFn)NotFinishedPredicate.finishedKey).invoke(player);
	return !clojure.lang.RT.booleanCast(finished);}
	public override object invoke(object player)
	{
	return invokeTyped(player) ? (object)global::Magic.Constants.True : (object)global::Magic.Constants.False;}

   public override bool HasArity(int n)
      {
    if (n == 1) {return true;}
    return false;
}
   }

public class PlayActionMatcher : clojure.lang.AFunction
   {
    private static clojure.lang.Keyword actKey = clojure.lang.Keyword.intern((global::System.String)null,"act");
    private static clojure.lang.Keyword playKey = clojure.lang.Keyword.intern((global::System.String)null,"play");
    private static clojure.lang.Var equalsVar = clojure.lang.RT.var("clojure.core","=");
   
   public PlayActionMatcher()
      {
      }
   /// <summary>
   /// Compares :act to :play; actions without :act do not match.
   /// </summary>
   public override object invoke(object action)
      {return ((clojure.lang.IFn)PlayActionMatcher.equalsVar.getRawRoot()).invoke(PlayActionMatcher.playKey,((clojure.lang.IFn)PlayActionMatcher.actKey).invoke(action));}

   public override bool HasArity(int n)
      {
    if (n == 1) {return true;}
    return false;
}
   }

public class CardsSeqOf : clojure.lang.AFunction, global::Magic.Function<clojure.lang.ISeq, object>
   {
    private static clojure.lang.Keyword cardsKey = clojure.lang.Keyword.intern((global::System.String)null,"cards");
    private static clojure.lang.Var seqVar = clojure.lang.RT.var("clojure.core","seq");
   
   public CardsSeqOf()
      {
      }
public clojure.lang.ISeq invokeTyped(object action)
   {
   // seq turns an empty or missing :cards into nil, so the result works as a filter test; the cast
   // holds because seq returns an ISeq or nil.
   return (clojure.lang.ISeq)((clojure.lang.IFn)CardsSeqOf.seqVar.getRawRoot()).invoke(((clojure.lang.IFn)CardsSeqOf.cardsKey).invoke(action));}
	public override object invoke(object action)
	{
	return invokeTyped(action);}

   public override bool HasArity(int n)
      {
    if (n == 1) {return true;}
    return false;
}
   }
