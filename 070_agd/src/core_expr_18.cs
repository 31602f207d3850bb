/*
 * Finds the seat holding a given finish order. Each order is paired with its index in the vector
 * to build a map from order to index. The requested order is then looked up in that map, giving
 * nil when no seat has it.
 */
using clojure.lang;
using Magic;

public class FinishOrderToPos : clojure.lang.AFunction
{
    internal static Var ZipmapFn;
    internal static Var CountFn;
    internal static Var RangeFn;
    static FinishOrderToPos() {
        ZipmapFn = RT.var("clojure.core", "zipmap");
        CountFn = RT.var("clojure.core", "count");
        RangeFn = RT.var("clojure.core", "range");
    }

    public FinishOrderToPos() {

    }

    public override object invoke(object finish_orders, object finish_order )
    {
        // For example, [2 nil 0 1] zips with (0 1 2 3) into {2 0, nil 1, 0 2, 1 3}, so order 0
        // gives seat 2. When seats share a value, such as several nil entries, zipmap keeps the
        // later index, so asking for nil yields the last unfinished seat. The map is rebuilt on
        // every call.
        return RT.get( ((IFn ) (ZipmapFn.getRawRoot())).invoke( finish_orders, ((IFn ) (RangeFn.getRawRoot())).invoke( RT.count( finish_orders ) ) ), finish_order );
    }

    public override bool HasArity( int arity )
    {
        if (arity != 2)
        {
            return false;
        }
        return true;
    }
};
namespace nornerio.gd
{
    public static class core_expr_18
    {
        public static void eval()
        {
            Var finishOrderToPosVar = RT.var("nornerio.gd.core", "finish-order->pos");
            // first-finish-pos and last-finish-pos resolve this var by name at call time, so it
            // must be bound before they are invoked.
            finishOrderToPosVar.bindRoot( (object) new FinishOrderToPos());
            finishOrderToPosVar.setMeta( (IPersistentMap) (object) (APersistentMap) (object) RT.mapUniqueKeys( new object[] {clojure.lang.Keyword.intern( (string) null, "arglists"), PersistentList.create( (System.Collections.IList) (object) new object[] {(APersistentVector) (object) RT.vector( new object[] {clojure.lang.Symbol.intern( (string) null, "finish-orders" ), clojure.lang.Symbol.intern( (string) null, "finish-order" )} )} ), clojure.lang.Keyword.intern( (string) null, "doc"), "从游次获取座位号", clojure.lang.Keyword.intern( (string) null, "source-span"), (APersistentMap) (object) RT.mapUniqueKeys( new object[] {clojure.lang.Keyword.intern( (string) null, "start-line"), 133, clojure.lang.Keyword.intern( (string) null, "start-column"), 2, clojure.lang.Keyword.intern( (string) null, "end-line"), 137, clojure.lang.Keyword.intern( (string) null, "end-column"), 27} ), clojure.lang.Keyword.intern( (string) null, "column"), 2, clojure.lang.Keyword.intern( (string) null, "line"), 133, clojure.lang.Keyword.intern( (string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc"} ));
        }
    }
}
