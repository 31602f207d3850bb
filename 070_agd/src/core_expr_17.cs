/*
 * Lists each seat's finish order by pulling :finish-order from every player in sequence. The
 * result is a vector indexed by the player's position in the input, the same seat-indexed shape
 * that finish-order->pos and double-down? take. Players who have not finished give nil at their
 * slot.
 */
using clojure.lang;
using Magic;

public class FinishOrders : clojure.lang.AFunction
{
    internal static Keyword FinishOrderKeyword;
    internal static Var MapvFn;
    static FinishOrders() {
        FinishOrderKeyword = Keyword.intern( (string) null, "finish-order" );
        MapvFn = RT.var("clojure.core", "mapv");
    }

    public FinishOrders() {

    }

    public override object invoke(object players )
    {
        // mapv makes the result eager and indexable. For example, players with orders 2, nil, 0, 1
        // give [2 nil 0 1]. An empty or null players collection gives an empty vector.
        return ((IFn ) (MapvFn.getRawRoot())).invoke( FinishOrderKeyword, players );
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
    public static class core_expr_17
    {
        public static void eval()
        {
            Var finishOrdersVar = RT.var("nornerio.gd.core", "finish-orders");
            // Other functions look this var up by name, so eval has to run before they use it.
            finishOrdersVar.bindRoot( (object) new FinishOrders());
            finishOrdersVar.setMeta( (IPersistentMap) (object) (APersistentMap) (object) RT.mapUniqueKeys( new object[] {clojure.lang.Keyword.intern( (string) null, "arglists"), PersistentList.create( (System.Collections.IList) (object) new object[] {(APersistentVector) (object) RT.vector( new object[] {clojure.lang.Symbol.intern( (string) null, "players" )} )} ), clojure.lang.Keyword.intern( (string) null, "doc"), "各位置的出完牌游次", clojure.lang.Keyword.intern( (string) null, "source-span"), (APersistentMap) (object) RT.mapUniqueKeys( new object[] {clojure.lang.Keyword.intern( (string) null, "start-line"), 128, clojure.lang.Keyword.intern( (string) null, "start-column"), 2, clojure.lang.Keyword.intern( (string) null, "end-line"), 131, clojure.lang.Keyword.intern( (string) null, "end-column"), 32} ), clojure.lang.Keyword.intern( (string) null, "column"), 2, clojure.lang.Keyword.intern( (string) null, "line"), 128, clojure.lang.Keyword.intern( (string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc"} ));
        }
    }
}
