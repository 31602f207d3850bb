/*
 * Defines nornerio.gd.core/have-camp-finish?, which is true when at least one camp has finished
 * according to camp-finish?. eval binds a HaveCampFinishPredicate with arglists [players camps]
 * and a doc string. HaveCampFinishPredicate stores the players in a CampFinishPredicate, filters
 * the camps with it, and turns whether anything passed into a bool.
 */
namespace nornerio.gd
{
    public static class core_expr_9
    {
        public static void eval()
        {
            var __cljs__var___cljs__vars__nornerio__gd__core_have_camp_finish__QMARK__ = clojure.lang.RT.var("nornerio.gd.core","have-camp-finish?");
            __cljs__var___cljs__vars__nornerio__gd__core_have_camp_finish__QMARK__.bindRoot(new HaveCampFinishPredicate());
            __cljs__var___cljs__vars__nornerio__gd__core_have_camp_finish__QMARK__.setMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((global::System.String)null,"arglists"),clojure.lang.PersistentList.create((global::System.Collections.IList)new global::System.Object[] {((clojure.lang.APersistentVector)clojure.lang.RT.vector(new global::System.Object[] {clojure.lang.Symbol.intern((global::System.String)null,"players"),clojure.lang.Symbol.intern((global::System.String)null,"camps")}))}),clojure.lang.Keyword.intern((global::System.String)null,"doc"),"是否已经有一方出完牌了",clojure.lang.Keyword.intern((global::System.String)null,"source-span"),((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((global::System.String)null,"start-line"),(object)65,clojure.lang.Keyword.intern((global::System.String)null,"start-column"),(object)2,clojure.lang.Keyword.intern((global::System.String)null,"end-line"),(object)69,clojure.lang.Keyword.intern((global::System.String)null,"end-column"),(object)53})),clojure.lang.Keyword.intern((global::System.String)null,"column"),(object)2,clojure.lang.Keyword.intern((global::System.String)null,"line"),(object)65,clojure.lang.Keyword.intern((global::System.String)null,"file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc"}))
            );
        }
    }
}

public class HaveCampFinishPredicate : clojure.lang.AFunction, global::Magic.Function<bool, object, object>
   {
    private static clojure.lang.Var campFinishVar = clojure.lang.RT.var("nornerio.gd.core","camp-finish?");
    private static clojure.lang.Var seqVar = clojure.lang.RT.var("clojure.core","seq");
    private static clojure.lang.Var filterVar = clojure.lang.RT.var("clojure.core","filter");
   
   public HaveCampFinishPredicate()
      {
      }
public bool invokeTyped(object players, object camps)
	{
	// A new predicate is built for each call, and its players field is set before filter invokes
	// it, because the predicate reads that field on every call.
	CampFinishPredicate campFinished = new CampFinishPredicate();
	campFinished.players = players;
	// seq of the lazy filter is nil when no camp passes, so nil or empty camps give false; a
	// single passing camp is enough to give true.
	object finishedCamps = ((clojure.lang.IFn)HaveCampFinishPredicate.seqVar.getRawRoot()).invoke(((clojure.lang.IFn)HaveCampFinishPredicate.filterVar.getRawRoot()).invoke(campFinished,camps));
    return clojure.lang.RT.booleanCast(finishedCamps);}
	public override object invoke(object players, object camps)
	{
	// Boxes the bool into shared True/False constants for the untyped IFn path.
	return invokeTyped(players,camps) ? (object)global::Magic.Constants.True : (object)global::Magic.Constants.False;}

   public override bool HasArity(int n)
      {
    // Only the two-argument form is accepted.
    if (n == 2) {return true;}
    return false;
}
   }

public class CampFinishPredicate : clojure.lang.AFunction
   {
    private static clojure.lang.Var campFinishVar = clojure.lang.RT.var("nornerio.gd.core","camp-finish?");
      internal object players;
   
   public CampFinishPredicate()
      {
      }
   /// <summary>
   /// camp-finish? is read from its var on each call, so core_expr_8.eval must have bound it first.
   /// The stored players and the given camp are passed as its two arguments.
   /// </summary>
   public override object invoke(object camp)
      {return ((clojure.lang.IFn)CampFinishPredicate.campFinishVar.getRawRoot()).invoke(this.players,camp);}

   public override bool HasArity(int n)
      {
    if (n == 1) {return true;}
    return false;
}
   }
