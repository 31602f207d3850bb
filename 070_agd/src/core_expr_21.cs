/*
 * Decides whether the winning camp's seats hold finish orders 0 and 1, in either order.
 * DoubleDownCheck binds an accessor to the finish-orders vector and maps it over the camp's seat
 * indices to get their orders. It turns those orders into a set and compares it with #{0 1},
 * returning a Clojure boolean. eval publishes it as double-down?.
 */
using clojure.lang;
using Magic;

public class TargetNth : clojure.lang.AFunction
{
    internal static Var NthFn;
    internal object Target;
    static TargetNth() {
        NthFn = RT.var("clojure.core", "nth");
    }

    public TargetNth() {

    }

    public override object invoke(object index )
    {
        return ((IFn ) (NthFn.getRawRoot())).invoke( Target, index );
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

public class DoubleDownCheck : clojure.lang.AFunction
{
    internal static Var NthFn;
    internal static Var SetFn;
    internal static Var MapFn;
    internal static Var EqualsFn;
    static DoubleDownCheck() {
        NthFn = RT.var("clojure.core", "nth");
        SetFn = RT.var("clojure.core", "set");
        MapFn = RT.var("clojure.core", "map");
        EqualsFn = RT.var("clojure.core", "=");
    }

    public DoubleDownCheck() {

    }

    public override object invoke(object finishOrders, object winCamp )
    {
        // The win camp took a double down when its seats finished first and second, whatever the
        // order between them.
        TargetNthAccessor orderOf = new TargetNthAccessor();
        // A new accessor is made per call because Target is a plain field. Sharing one instance
        // would let calls overwrite each other's vector.
        orderOf.Target = finishOrders;
        // For example, orders [0 2 1 3] with camp [0 2] give orders 0 and 1, equal to #{0 1}, so
        // true. Camp [1 3] gives #{2 3}, so false. A seat without an order adds nil and fails the
        // test. A seat index past the vector's end makes nth throw.
        return ((IFn ) (EqualsFn.getRawRoot())).invoke( (object) RT.set(0L, 1L), ((IFn ) (SetFn.getRawRoot())).invoke( ((IFn ) (MapFn.getRawRoot())).invoke( orderOf, winCamp ) ) );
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
    public static class core_expr_21
    {
        public static void eval()
        {
            Var doubleDownVar = RT.var("nornerio.gd.core", "double-down?");
            doubleDownVar.bindRoot( (object) new DoubleDownCheck());
            doubleDownVar.setMeta( (IPersistentMap) (object) (APersistentMap) (object) RT.mapUniqueKeys( new object[] {clojure.lang.Keyword.intern( (string) null, "arglists"), PersistentList.create( (System.Collections.IList) (object) new object[] {(APersistentVector) (object) RT.vector( new object[] {clojure.lang.Symbol.intern( (string) null, "finish-orders" ), clojure.lang.Symbol.intern( (string) null, "win-camp" )} )} ), clojure.lang.Keyword.intern( (string) null, "doc"), "是否双下", clojure.lang.Keyword.intern( (string) null, "source-span"), (APersistentMap) (object) RT.mapUniqueKeys( new object[] {clojure.lang.Keyword.intern( (string) null, "start-line"), 149, clojure.lang.Keyword.intern( (string) null, "start-column"), 2, clojure.lang.Keyword.intern( (string) null, "end-line"), 154, clojure.lang.Keyword.intern( (string) null, "end-column"), 20} ), clojure.lang.Keyword.intern( (string) null, "column"), 2, clojure.lang.Keyword.intern( (string) null, "line"), 149, clojure.lang.Keyword.intern( (string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc"} ));
        }
    }
}
