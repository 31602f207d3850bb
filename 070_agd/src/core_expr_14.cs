/*
 * Defines nornerio.gd.core/turn-first-play?, the test for whether the next play opens a round.
 * eval binds a TurnFirstPlayFunction with arglists [players on-turn] and a doc string. The
 * function returns true when the turn has no :play action at all. Otherwise it delegates to
 * play-turn-win?, so it is also true once every other unfinished player has followed the last
 * cards with an empty play. It never inspects the next action itself.
 */
namespace nornerio.gd
{
    public static class core_expr_14
    {
        public static void eval()
        {
            var __cljs__var___cljs__vars__nornerio__gd__core_turn_first_play_QMARK__ = clojure.lang.RT.var("nornerio.gd.core","turn-first-play?");
            __cljs__var___cljs__vars__nornerio__gd__core_turn_first_play_QMARK__.bindRoot(new TurnFirstPlayFunction());
            __cljs__var___cljs__vars__nornerio__gd__core_turn_first_play_QMARK__.setMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((global::System.String)null,"arglists"),clojure.lang.PersistentList.create((global::System.Collections.IList)new global::System.Object[] {((clojure.lang.APersistentVector)clojure.lang.RT.vector(new global::System.Object[] {clojure.lang.Symbol.intern((global::System.String)null,"players"),clojure.lang.Symbol.intern((global::System.String)null,"on-turn")}))}),clojure.lang.Keyword.intern((global::System.String)null,"doc"),"是否是一圈的首次出牌，也就是一局首次出牌或者打出牌后别家都pass了\n  此处约定下一步已经确定是要出牌了,不用检查下一步动作是否是:play",clojure.lang.Keyword.intern((global::System.String)null,"source-span"),((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((global::System.String)null,"start-line"),(object)102,clojure.lang.Keyword.intern((global::System.String)null,"start-column"),(object)2,clojure.lang.Keyword.intern((global::System.String)null,"end-line"),(object)108,clojure.lang.Keyword.intern((global::System.String)null,"end-column"),(object)44})),clojure.lang.Keyword.intern((global::System.String)null,"column"),(object)2,clojure.lang.Keyword.intern((global::System.String)null,"line"),(object)102,clojure.lang.Keyword.intern((global::System.String)null,"file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc"}))
            );
        }
    }
}

public class TurnFirstPlayFunction : clojure.lang.AFunction
   {
    private static clojure.lang.Keyword actKey = clojure.lang.Keyword.intern((global::System.String)null,"act");
    private static clojure.lang.Keyword playKey = clojure.lang.Keyword.intern((global::System.String)null,"play");
    /// <summary>
    /// This var is resolved through its raw root on each call, so play-turn-win? must be bound by
    /// core_expr_13.eval before the first call, and any rebinding takes effect immediately.
    /// </summary>
    private static clojure.lang.Var playTurnWinVar = clojure.lang.RT.var("nornerio.gd.core","play-turn-win?");
    private static clojure.lang.Var countVar = clojure.lang.RT.var("clojure.core","count");
    private static clojure.lang.Var filterVectorVar = clojure.lang.RT.var("clojure.core","filterv");
    private static clojure.lang.Var equalsVar = clojure.lang.RT.var("clojure.core","=");
   
   public TurnFirstPlayFunction()
      {
      }
   public override object invoke(object players, object on_turn)
      {
      // Actions whose :act is anything other than :play are dropped; plays with empty :cards still
      // count.
      object plays = ((clojure.lang.IFn)TurnFirstPlayFunction.filterVectorVar.getRawRoot()).invoke((new PlayActionFilter()),on_turn);
      // An empty or nil turn counts 0 plays and returns true without looking at players. A turn
      // holding only {:act :play :cards []} is not empty, so its answer comes from play-turn-win?.
      return 0L == clojure.lang.RT.count(plays) ? (object)global::Magic.Constants.True : ((clojure.lang.IFn)TurnFirstPlayFunction.playTurnWinVar.getRawRoot()).invoke(players,on_turn);}

   public override bool HasArity(int n)
      {
    // Only the two-argument form is accepted.
    if (n == 2) {return true;}
    return false;
}
   }

public class PlayActionFilter : clojure.lang.AFunction
   {
    private static clojure.lang.Keyword actKey = clojure.lang.Keyword.intern((global::System.String)null,"act");
    private static clojure.lang.Keyword playKey = clojure.lang.Keyword.intern((global::System.String)null,"play");
    private static clojure.lang.Var equalsVar = clojure.lang.RT.var("clojure.core","=");
   
   public PlayActionFilter()
      {
      }
   /// <summary>
   /// Performs the same test as PlayActionMatcher: :act must equal :play.
   /// </summary>
   public override object invoke(object action)
      {return ((clojure.lang.IFn)PlayActionFilter.equalsVar.getRawRoot()).invoke(PlayActionFilter.playKey,((clojure.lang.IFn)PlayActionFilter.actKey).invoke(action));}

   public override bool HasArity(int n)
      {
    if (n == 1) {return true;}
    return false;
}
   }
