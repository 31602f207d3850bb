/*
 * Defines nornerio.gd.core/other-camp: eval binds an OtherCampFunction to the var with arglists
 * [camps camp] and a doc string, and the function returns the first camp left after removing the
 * given one from the camps set.
 */
namespace nornerio.gd
{
    public static class core_expr_11
    {
        public static void eval()
        {
            var __cljs__var___cljs__vars__nornerio__gd__core_other_camp = clojure.lang.RT.var("nornerio.gd.core","other-camp");
            __cljs__var___cljs__vars__nornerio__gd__core_other_camp.bindRoot(new OtherCampFunction());
            __cljs__var___cljs__vars__nornerio__gd__core_other_camp.setMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((global::System.String)null,"arglists"),clojure.lang.PersistentList.create((global::System.Collections.IList)new global::System.Object[] {((clojure.lang.APersistentVector)clojure.lang.RT.vector(new global::System.Object[] {clojure.lang.Symbol.intern((global::System.String)null,"camps"),clojure.lang.Symbol.intern((global::System.String)null,"camp")}))}),clojure.lang.Keyword.intern((global::System.String)null,"doc"),"另一方",clojure.lang.Keyword.intern((global::System.String)null,"source-span"),((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((global::System.String)null,"start-line"),(object)79,clojure.lang.Keyword.intern((global::System.String)null,"start-column"),(object)2,clojure.lang.Keyword.intern((global::System.String)null,"end-line"),(object)82,clojure.lang.Keyword.intern((global::System.String)null,"end-column"),(object)29})),clojure.lang.Keyword.intern((global::System.String)null,"column"),(object)2,clojure.lang.Keyword.intern((global::System.String)null,"line"),(object)79,clojure.lang.Keyword.intern((global::System.String)null,"file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc"}))
            );
        }
    }
}

public class OtherCampFunction : clojure.lang.AFunction
   {
    private static clojure.lang.Var disjVar = clojure.lang.RT.var("clojure.core","disj");
    private static clojure.lang.Var firstVar = clojure.lang.RT.var("clojure.core","first");
   
   public OtherCampFunction()
      {
      }
   /// <summary>
   /// disj removes camp from the camps set and first takes what remains, so with #{A B} and A the
   /// result is B. If camp is not in camps, nothing is removed and some member comes back in set
   /// order. With more than two camps only one of the others is returned, and with only the given
   /// camp left the result is nil.
   /// </summary>
   public override object invoke(object camps, object camp)
      {return ((clojure.lang.IFn)OtherCampFunction.firstVar.getRawRoot()).invoke(((clojure.lang.IFn)OtherCampFunction.disjVar.getRawRoot()).invoke(camps,camp));}

   public override bool HasArity(int n)
      {
    // Only the two-argument form is accepted.
    if (n == 2) {return true;}
    return false;
}
   }
