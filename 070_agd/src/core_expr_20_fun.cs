/*
 * Returns the seat whose finish order is 3, the last one when orders run 0 to 3. It calls
 * finish-order->pos the same way first-finish-pos uses order 0. The var's root is read at each
 * call, so finish-order->pos must be bound before this is invoked.
 */
using clojure.lang;
using Magic;

public class LastFinishPos : clojure.lang.AFunction
{
    internal static Var FinishOrderToPosFn;
    static LastFinishPos() {
        FinishOrderToPosFn = RT.var("nornerio.gd.core", "finish-order->pos");
    }

    public LastFinishPos() {

    }

    public override object invoke(object finish_orders )
    {
        // For example, [2 nil 0 1] has no 3 yet, so the answer is nil until a seat holds order 3.
        // With [2 3 0 1] the answer is seat 1.
        return ((IFn ) (FinishOrderToPosFn.getRawRoot())).invoke( finish_orders, 3L );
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
    public static class core_expr_20
    {
        public static void eval()
        {
            Var lastFinishPosVar = RT.var("nornerio.gd.core", "last-finish-pos");
            // The instance is published as last-finish-pos together with its arglists and doc
            // metadata.
            lastFinishPosVar.bindRoot( (object) new LastFinishPos());
            lastFinishPosVar.setMeta( (IPersistentMap) (object) (APersistentMap) (object) RT.mapUniqueKeys( new object[] {clojure.lang.Keyword.intern( (string) null, "arglists"), PersistentList.create( (System.Collections.IList) (object) new object[] {(APersistentVector) (object) RT.vector( new object[] {clojure.lang.Symbol.intern( (string) null, "finish-orders" )} )} ), clojure.lang.Keyword.intern( (string) null, "doc"), "末游位置", clojure.lang.Keyword.intern( (string) null, "source-span"), (APersistentMap) (object) RT.mapUniqueKeys( new object[] {clojure.lang.Keyword.intern( (string) null, "start-line"), 144, clojure.lang.Keyword.intern( (string) null, "start-column"), 2, clojure.lang.Keyword.intern( (string) null, "end-line"), 147, clojure.lang.Keyword.intern( (string) null, "end-column"), 39} ), clojure.lang.Keyword.intern( (string) null, "column"), 2, clojure.lang.Keyword.intern( (string) null, "line"), 144, clojure.lang.Keyword.intern( (string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc"} ));
        }
    }
}
