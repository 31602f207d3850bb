/*
 * Returns the seat of the player who finished first by asking finish-order->pos for finish order
 * 0. The target var is interned in the static constructor, but its root is read on every call. A
 * later rebinding of finish-order->pos is therefore picked up, and core_expr_18.eval must have
 * bound it before this runs.
 */
using clojure.lang;
using Magic;

public class FirstFinishPos : clojure.lang.AFunction
{
    internal static Var FinishOrderToPosFn;
    static FirstFinishPos() {
        FinishOrderToPosFn = RT.var("nornerio.gd.core", "finish-order->pos");
    }

    public FirstFinishPos() {

    }

    public override object invoke(object finish_orders )
    {
        // For example, [2 nil 0 1] gives seat 2. While no seat has order 0 the result is nil.
        return ((IFn ) (FinishOrderToPosFn.getRawRoot())).invoke( finish_orders, 0L );
    }

    /// <summary>
    /// Only arity 1 is reported as supported, matching the single finish-orders parameter in the
    /// arglists metadata.
    /// </summary>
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
    public static class core_expr_19
    {
        public static void eval()
        {
            Var firstFinishPosVar = RT.var("nornerio.gd.core", "first-finish-pos");
            firstFinishPosVar.bindRoot( (object) new FirstFinishPos());
            firstFinishPosVar.setMeta( (IPersistentMap) (object) (APersistentMap) (object) RT.mapUniqueKeys( new object[] {clojure.lang.Keyword.intern( (string) null, "arglists"), PersistentList.create( (System.Collections.IList) (object) new object[] {(APersistentVector) (object) RT.vector( new object[] {clojure.lang.Symbol.intern( (string) null, "finish-orders" )} )} ), clojure.lang.Keyword.intern( (string) null, "doc"), "头游位置", clojure.lang.Keyword.intern( (string) null, "source-span"), (APersistentMap) (object) RT.mapUniqueKeys( new object[] {clojure.lang.Keyword.intern( (string) null, "start-line"), 139, clojure.lang.Keyword.intern( (string) null, "start-column"), 2, clojure.lang.Keyword.intern( (string) null, "end-line"), 142, clojure.lang.Keyword.intern( (string) null, "end-column"), 39} ), clojure.lang.Keyword.intern( (string) null, "column"), 2, clojure.lang.Keyword.intern( (string) null, "line"), 139, clojure.lang.Keyword.intern( (string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc"} ));
        }
    }
}
