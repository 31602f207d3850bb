/*
 * Computes the finish order for the next player who runs out of cards. The result is one more than
 * the largest :finish-order present among the players, or 0 when none has one. Each player is read
 * for :finish-order and nil or false values are dropped. The rest are sorted ascending, and the
 * last element is the maximum.
 */
using clojure.lang;
using Magic;

public class NextFinishOrder : clojure.lang.AFunction
{
    internal static Keyword FinishOrderKeyword;
    internal static Var IncFn;
    internal static Var IdentityFn;
    internal static Var SortFn;
    internal static Var LastFn;
    internal static Var MapFn;
    internal static Var FilterFn;
    static NextFinishOrder() {
        FinishOrderKeyword = Keyword.intern( (string) null, "finish-order" );
        IncFn = RT.var("clojure.core", "inc");
        IdentityFn = RT.var("clojure.core", "identity");
        SortFn = RT.var("clojure.core", "sort");
        LastFn = RT.var("clojure.core", "last");
        MapFn = RT.var("clojure.core", "map");
        FilterFn = RT.var("clojure.core", "filter");
    }

    public NextFinishOrder() {

    }

    public override object invoke(object players )
    {
        // For example, orders nil, 0, nil, 1 filter to (0 1), and sort then last give 1. sort
        // needs mutually comparable values, so mixed types would throw here.
        object max_pos = ((IFn ) (LastFn.getRawRoot())).invoke( ((IFn ) (SortFn.getRawRoot())).invoke( ((IFn ) (FilterFn.getRawRoot())).invoke( IdentityFn.getRawRoot(), ((IFn ) (MapFn.getRawRoot())).invoke( FinishOrderKeyword, players ) ) ) );
        // A maximum of 0 is truthy, so 0 gives 1. Only a missing maximum (nil) falls back to -1,
        // which inc turns into 0 for the first finisher. The example above yields 2.
        return ((IFn ) (IncFn.getRawRoot())).invoke( ((max_pos is bool ? (bool)max_pos : (max_pos != null)) ? max_pos : -1L) );
    }

    public override bool HasArity( int arity )
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
};
namespace nornerio.gd
{
    public static class core_expr_16
    {
        public static void eval()
        {
            Var nextFinishOrderVar = RT.var("nornerio.gd.core", "next-finish-order");
            nextFinishOrderVar.bindRoot( (object) new NextFinishOrder());
            nextFinishOrderVar.setMeta( (IPersistentMap) (object) (APersistentMap) (object) RT.mapUniqueKeys( new object[] {clojure.lang.Keyword.intern( (string) null, "arglists"), PersistentList.create( (System.Collections.IList) (object) new object[] {(APersistentVector) (object) RT.vector( new object[] {clojure.lang.Symbol.intern( (string) null, "players" )} )} ), clojure.lang.Keyword.intern( (string) null, "doc"), "下一个出完牌玩家的游次", clojure.lang.Keyword.intern( (string) null, "source-span"), (APersistentMap) (object) RT.mapUniqueKeys( new object[] {clojure.lang.Keyword.intern( (string) null, "start-line"), 118, clojure.lang.Keyword.intern( (string) null, "start-column"), 2, clojure.lang.Keyword.intern( (string) null, "end-line"), 126, clojure.lang.Keyword.intern( (string) null, "end-column"), 30} ), clojure.lang.Keyword.intern( (string) null, "column"), 2, clojure.lang.Keyword.intern( (string) null, "line"), 118, clojure.lang.Keyword.intern( (string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc"} ));
        }
    }
}
